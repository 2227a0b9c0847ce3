namespace GameWebSocketServer
{
    /// <summary>
    /// The kind of a win line in the server's reply; 1 is the free-game trigger.
    /// </summary>
    public enum WinTypes
    {
        LINE,
        FREE_GAME
    }
}
