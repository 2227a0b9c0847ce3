/*
 * Binds or unbinds the auto-play handlers, following IsListen. SPIN runs sping, and four
 * end-of-round events call waitThanGoNext to move to the next spin.
 */
using UnityEngine;

public class SambaAutoPlayCommand : AutoPlayCommand
{
	public SambaAutoPlayCommand ()
	{
	}

	protected override void Listen (bool IsListen)
	{
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.SPIN, sping);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.NOT_WIN, waitThanGoNext);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.SHOW_WIN_DONE, waitThanGoNext);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.CANCEL_SHOW_WIN, waitThanGoNext);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.AFTER_TAKE_WIN_OVER, waitThanGoNext);


		// A denomination change, help, cannot-spin, free, gamble or return-to-base event ends auto
		// play through cancelAutoPlay.
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.CHANGE_TO_DENOM, cancelAutoPlay);


		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.CREATE_HELP, cancelAutoPlay);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.CAN_NOT_SPIN, cancelAutoPlay);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.CHANGE_FREE, cancelAutoPlay);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.CHANGE_TO_GAMBLE, cancelAutoPlay);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.RETURN_TO_BASE_GAME, cancelAutoPlay);
	}
}
