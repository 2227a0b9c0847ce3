namespace GamesEvent
{
    /// <summary>
    /// The scene the game is in.
    /// </summary>
    public enum GameScenes
    {
        BASE_GAME,
        FREE_GAME,
        GAMBLE
    }
}
