/*
 * Names every event the game's mediators send and hear. Most go on the shared context dispatcher;
 * ON_DESTROY goes on a view's own dispatcher, so only that view's mediator hears it.
 */
namespace GamesEvent
{
    /// <summary>
    /// The game's events on the context dispatcher, and ON_DESTROY on a view's own.
    /// </summary>
    public enum GameEvents
    {
        SPIN,
        NOT_WIN,
        TAKE_WIN,
        CHECK_TAKE_WIN,
        AFTER_TAKE_WIN_OVER,
        CANCEL_SHOW_WIN,
        START_LISTENER_SHOW_WIN_DONE,
        SHOW_WIN_CREDIT_OVER,
        SHOW_WIN_LINE_OVER,
        SHOW_WIN_DONE,
        SHOW_ALL_WIN_LINES,
        SHOW_BIG_WIN,
        SHOW_SYMBOL_MASK,
        GET_RNG,
        GET_RNG_STOP_ALL_REEL,
        /// <summary>
        /// Sent once a spin, by the reel whose ONE_REEL_STOPED brings its count up to reelXCount;
        /// the camera stops the rolling sound on it.
        /// </summary>
        ON_ALL_REEL_IS_STOPED,
        CHANGE_BET,
        CHANGE_LINE,
        CHANGE_TO_DENOM,
        CHANGE_TO_GAMBLE,
        CHANGE_FREE,
        CHANGE_AUTO_SWITCH,
        START_AUTO_PLAY,
        CAN_NOT_SPIN,
        CREATE_HELP,
        FREE_RETRIGGER,
        ADD_RETRIGGER_TIMES_DONE,
        START_PLAY_FREE_GAME,
        FREE_GAME_COMPLETED,
        RETURN_TO_BASE_GAME,
        GAMBLE_RESULT,
        LOCK,
        /// <summary>
        /// A mediator that hears this on its view's dispatcher runs OnRemove and drops its
        /// listeners.
        /// </summary>
        ON_DESTROY
    }
}
