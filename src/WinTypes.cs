namespace GameWebSocketServer
{
    /// <summary>
    /// The kind of a win line in the server's reply: LINE is a pay-line win; WinType 1 triggers the free game.
    /// </summary>
    public enum WinTypes
    {
        LINE
    }
}
