namespace LineEvent
{
    /// <summary>
    /// Events that light win lines and line boxes; FLICKER_ONCE comes on a view's own dispatcher.
    /// </summary>
    public enum LineEvents
    {
        SHOW_LINE,
        FLICKER_ONCE,
        FLICKER_ONE_TIME,
        FLICKER_THREE_TIME,
        FLICKER_ALL_THE_TIME,
        FLICKER_THREE_TIME_DONE,
        START_PLAY_WILD_ANIMATION
    }
}
