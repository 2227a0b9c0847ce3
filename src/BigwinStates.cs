namespace GamesEvent
{
    /// <summary>
    /// Whether a big-win show is running.
    /// </summary>
    public enum BigwinStates
    {
        NONE,
        BIG_WIN_ON
    }
}
