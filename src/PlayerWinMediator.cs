/*
 * Shows the player's win and counts it up with an iTween value tween named runWinItween, looping a
 * scoring sound while it runs. The scene at register picks the base or free sound clips, and
 * initObjData sets the first text and the title sprite. The update callback writes each value; the
 * completion callback dispatches SHOW_WIN_CREDIT_OVER and plays the end clip. jumpToEnd, locked
 * and OnRemove stop the tween by name, but only while haveTween says it may still run. nowAmount
 * holds the free-game total already shown, so the next roll continues from it.
 */
using System.Collections;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using GameEvents = GamesEvent.GameEvents;
using GameScenes = GamesEvent.GameScenes;
using GameStates = GamesEvent.GameStates;
using BigwinStates = GamesEvent.BigwinStates;
using ButtonEvents = ButtonEvent.ButtonEvents;

public class PlayerWinMediator : CommonMediator {
    [Inject]
    public PlayerWinView view { get; set; }
    [Inject]
    public IMathRNG rng { get; set; }
    [Inject]
    public IRollWinTime rollTime { get; set; }
    [Inject]
    public IBaseGameHistory baseHistory { get; set; }
    [Inject]
    public IFreeGameHistory freeHistory { get; set; }
    [Inject]
    public IGambleGameHistory gambleHistory { get; set; }
    [Inject]
    public IRecoveryGameState recoveryState { get; set; }
    [Inject]
    public IFreeGameRecovery freeRecovery { get; set; }
    private TextMesh win;
    /// <summary>
    /// The free-game amount already on screen; a later roll starts here instead of at 0.
    /// </summary>
    private double nowAmount;
    private AudioSource audio;
    private AudioClip scoring;
    private AudioClip scoringEnd;
    private bool haveTween;
    private SpriteRenderer titleSr;

    public override void OnRegister() {
        // Clips are chosen once here; every scene other than the base game, gamble included, gets
        // the free-game clips.
        if(state.currentScene == GameScenes.BASE_GAME) {
            scoring = 
                Resources.Load<AudioClip>("Music/basegame/base_scoring");
            scoringEnd = 
                Resources.Load<AudioClip>("Music/basegame/base_scoring_end");
        } else {
            scoring = 
                Resources.Load<AudioClip>("Music/freegame/free_scoring");
            scoringEnd = 
                Resources.Load<AudioClip>("Music/freegame/free_scoring_end");
        }
        titleSr = view.GetComponent<SpriteRenderer>();
        win = 
            view.transform.FindChild("txt").GetComponent<TextMesh>();
        audio = view.GetComponent<AudioSource>();
        Listen (true);
        initObjData();
        objs.playerWin = true;
    }

    public override void OnRemove() {
        scoring = null;
        scoringEnd = null;
        audio.Stop();
        audio = null;
        titleSr.sprite = null;
        titleSr = null;
        if(haveTween) {
            haveTween = false;
            iTween.StopByName("runWinItween");
        }
        win = null;
        Listen (false);
    }

    private void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GameEvents.START_LISTENER_SHOW_WIN_DONE, showLinesWin);
        dispatcher.UpdateListener(IsListen, GameEvents.CANCEL_SHOW_WIN, jumpToEnd);
        dispatcher.UpdateListener(IsListen, GameEvents.TAKE_WIN, clearWin);
        dispatcher.UpdateListener(IsListen, GameEvents.CHANGE_TO_GAMBLE, jumpToEnd);
        dispatcher.UpdateListener(IsListen, GameEvents.LOCK, locked);
        dispatcher.UpdateListener(IsListen, ButtonEvents.CHANG_VOICE, voiceChange);
    }

    /// <summary>
    /// In the base game it rolls from 0 to sumGambleAmount if that is nonzero, otherwise to
    /// sumWinAmount. In a free game it rolls from nowAmount to sumFreeWinAmount, and the time
    /// depends on the difference: 1000 to 1600 is timed for 600.
    /// </summary>
    public void showLinesWin() {
        Hashtable ht = new Hashtable();
        if(state.currentScene == GameScenes.BASE_GAME) {
            ht.Add("from", 0);
            if(rng.sumGambleAmount == 0) {
                ht.Add("to", rng.sumWinAmount);
                ht.Add("time", rollTime.getRollingTimeByWinAmount(rng.sumWinAmount));
            } else {
                ht.Add("to", rng.sumGambleAmount);
                ht.Add("time", rollTime.getRollingTimeByWinAmount(rng.sumGambleAmount));
            }
        } else {
            ht.Add("from", nowAmount);
            ht.Add("to", rng.sumFreeWinAmount);
            ht.Add("time", rollTime.getRollingTimeByWinAmount(rng.sumFreeWinAmount - nowAmount));
        }
        // iTween calls these callbacks by name on view.gameObject, so renaming
        // tweenOnUpdateCallBack or tweenOnCompleteCallBack silently stops them being called; the
        // name lets other methods stop this tween.
        ht.Add("onupdate", "tweenOnUpdateCallBack");
        ht.Add("easetype", iTween.EaseType.linear);
        ht.Add("name", "runWinItween");
        ht.Add("oncomplete", "tweenOnCompleteCallBack");
        iTween.ValueTo(view.gameObject, ht);
        haveTween = true;
        // The looping scoring sound plays only when there is no big win, leaving the audio to the
        // big-win display.
        if (state.bigwinState == BigwinStates.NONE) {
            audio.clip = scoring;
            audio.loop = true;
            audio.volume = game.voiceLevel;
            audio.Play();
        }
    }

    /// <summary>
    /// Stops the roll and shows the final figure at once. In the base game the gamble amount is
    /// shown only if a gamble was played and it is nonzero. A free game also stores the total in
    /// nowAmount so the next roll starts there.
    /// </summary>
    private void jumpToEnd() {
        if(haveTween) {
            haveTween = false;
            iTween.StopByName("runWinItween");
        }
        if(state.currentScene == GameScenes.BASE_GAME) {
            if(game.havePlayGamble) {
                if(rng.sumGambleAmount == 0) {
                    win.text = string.Format("{0:#,0}", rng.sumWinAmount);
                } else {
                    win.text = string.Format("{0:#,0}", rng.sumGambleAmount);
                }
            } else {
                win.text = string.Format("{0:#,0}", rng.sumWinAmount);
            }
        } else if(state.currentScene == GameScenes.GAMBLE) {
            win.text = string.Format("{0:#,0}", rng.sumWinAmount);
        } else {
            nowAmount = rng.sumFreeWinAmount;
            win.text = string.Format("{0:#,0}", rng.sumFreeWinAmount);
        }
        if (state.bigwinState == BigwinStates.NONE) {
            audio.clip = scoringEnd;
            audio.loop = false;
            audio.volume = game.voiceLevel;
            audio.Play();
        }
    }

    /// <summary>
    /// Only the base scene resets the display to "0"; free and gamble scenes keep their figure.
    /// </summary>
    private void clearWin() {
        if(state.currentScene == GameScenes.BASE_GAME) {
            win.text = "0";
        }
    }

    /// <summary>
    /// "{0:#,0}" rounds the float and groups digits, so 1234.6 shows as "1,235".
    /// </summary>
    private void tweenOnUpdateCallBack(float x) {
        win.text = string.Format("{0:#,0}", x);
    }

    /// <summary>
    /// Unlike showLinesWin and jumpToEnd, the end clip plays here whatever the big-win state is.
    /// </summary>
    private void tweenOnCompleteCallBack() {
        haveTween = false;
        dispatcher.Dispatch(GameEvents.SHOW_WIN_CREDIT_OVER);
        if(state.currentScene == GameScenes.FREE_GAME) {
            nowAmount = rng.sumFreeWinAmount;
        }
        audio.clip = scoringEnd;
        audio.loop = false;
        audio.volume = game.voiceLevel;
        audio.Play();
    }

    /// <summary>
    /// In recovery, each scene picks its title and amount, gamble using inGambleSumWinAmount, and
    /// objs.recoveryWin is set. Otherwise it checks the base scene, then the free-game state (not
    /// scene), then the gamble scene. Free-game cases also seed nowAmount.
    /// </summary>
    private void initObjData() {
        Texture2D titleTex = null;
        if(recoveryState.needRecovery) {
            if(state.currentScene == GameScenes.FREE_GAME) {
                nowAmount = rng.sumFreeWinAmount;
                win.text = string.Format("{0:#,0}", rng.sumFreeWinAmount);

                titleTex = objs.freeGameBundle.LoadAsset<Texture2D>(
                    "free_win");
            } else if (state.currentScene == GameScenes.BASE_GAME) {
                titleTex = objs.baseGameBundle.LoadAsset<Texture2D>(
                    "base_win");
                win.text = string.Format("{0:#,0}", rng.sumWinAmount);
            } else {
                titleTex = objs.gambleBundle.LoadAsset<Texture2D>(
                    "gamble_win");
                win.text = string.Format("{0:#,0}", rng.inGambleSumWinAmount);

            }
            objs.recoveryWin = true;

        } else if(state.currentScene == GameScenes.BASE_GAME) {
            win.text = string.Format("{0:#,0}", rng.sumWinAmount);
            titleTex = objs.baseGameBundle.LoadAsset<Texture2D>("base_win");
        } else if(state.currentState == GameStates.FREE_GAME) {
            win.text = string.Format("{0:#,0}", rng.sumFreeWinAmount);
            titleTex = objs.freeGameBundle.LoadAsset<Texture2D>("free_win");
            nowAmount = rng.sumFreeWinAmount;
        } else if(state.currentScene == GameScenes.GAMBLE) {
            win.text = string.Format("{0:#,0}", rng.sumWinAmount);
            titleTex = objs.gambleBundle.LoadAsset<Texture2D>("gamble_win");
        }
        titleSr.sprite = 
            Sprite.Create(
                titleTex, 
                new Rect(0f, 0f, titleTex.width, titleTex.height), 
                new Vector2(0.5f, 0.5f));

        titleTex = null;
    }

    protected void voiceChange() {
        audio.volume = game.voiceLevel;
    }

    /// <summary>
    /// Stops a running roll and any sound, without writing a final amount.
    /// </summary>
    private void locked() {
        if(haveTween) {
            haveTween = false;
            iTween.StopByName("runWinItween");
        }
        audio.Stop();
    }
}
