namespace GamesEvent
{
    /// <summary>
    /// Whether auto-play is on.
    /// </summary>
    public enum AutoPlayStates
    {
        AUTO_PLAY_OFF,
        AUTO_PLAY_ON
    }
}
