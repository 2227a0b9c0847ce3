using GameEvents = GamesEvent.GameEvents;
using LineEvents = LineEvent.LineEvents;
using ReelEvents = ReelEvent.ReelEvents;

/// <summary>
/// The free game's main camera: its source 0 plays the free game's music, so no rolling clip plays;
/// the symbol and alarm sounds are the base game's.
/// </summary>
public class FreeGameMainCameraMediator : GameMainCameraMediator {
    protected override void Listen(bool IsListen) {
        view.dispatcher.UpdateListener(IsListen, GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, LineEvents.START_PLAY_WILD_ANIMATION, playSymbol);
        dispatcher.UpdateListener(IsListen, ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW, playAlarm);
    }
}
