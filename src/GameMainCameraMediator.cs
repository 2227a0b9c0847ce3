using UnityEngine;
using GameEvents = GamesEvent.GameEvents;
using LineEvents = LineEvent.LineEvents;
using ReelEvents = ReelEvent.ReelEvents;

/// <summary>
/// The main camera plays the game's sounds: a rolling clip on source 0 while the reels roll, the top
/// win symbol's clip on source 1 and the alarm bell on source 2 when a reel is expected to bring a scatter.
/// </summary>
public class GameMainCameraMediator : CommonMediator {
    [Inject]
    public GameMainCameraView view { get; set; }
    [Inject]
    public IMathRNG rng { get; set; }

    protected AudioClip[] rollings;
    protected AudioClip[] symbols;
    protected AudioSource[] audio;
    protected Camera camera;
    /// <summary>
    /// The rolling clip of the next spin; each spin takes the next one.
    /// </summary>
    protected int roolingAudioIndex;

    public override void OnRemove() {
        Listen(false);
        rollings = symbols = null;
        audio = null;
        camera = null;
    }

    protected virtual void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GameEvents.SPIN, playRolling);
        dispatcher.UpdateListener(IsListen, GameEvents.ON_ALL_REEL_IS_STOPED, stopRolling);
        dispatcher.UpdateListener(IsListen, LineEvents.START_PLAY_WILD_ANIMATION, playSymbol);
        dispatcher.UpdateListener(IsListen, ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, playAlarm);
    }

    private void playRolling() {
        audio[0].clip = rollings[roolingAudioIndex];
        audio[0].loop = true;
        audio[0].volume = game.voiceLevel;
        audio[0].Play();
        roolingAudioIndex = (roolingAudioIndex + 1) % rollings.Length;
    }

    private void stopRolling() {
        audio[0].Stop();
    }

    /// <summary>
    /// Plays the clip of the top win symbol (0 or 1) that the win-line command found.
    /// </summary>
    protected void playSymbol() {
        if (rng.topSymbolID >= 0) {
            audio[1].clip = symbols[rng.topSymbolID];
            audio[1].loop = false;
            audio[1].volume = game.voiceLevel;
            audio[1].Play();
        }
    }

    protected void playAlarm() {
        audio[2].loop = false;
        audio[2].volume = game.voiceLevel;
        audio[2].Play();
    }
}
