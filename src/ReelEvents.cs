namespace ReelEvent
{
    /// <summary>
    /// Events of the reels and their symbols.
    /// </summary>
    public enum ReelEvents
    {
        STOP_RELL_ONE_BY_ONE,
        STOP_RELL_ONE_BY_ONE_AND_SLOW,
        TOUCH_STOP_ONE_RELL,
        ONE_REEL_STOPED,
        CHANGE_ICON,
        SYMBOL_STOP_DONE,
        SET_STOP_ICON,
        REEL_ADD_SYMBOL,
        REEL_ADD_SYMBOL_OVER
    }
}
