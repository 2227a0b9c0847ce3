namespace GamesEvent
{
    /// <summary>
    /// What the game is doing; IDLE is the base game waiting for a spin.
    /// </summary>
    public enum GameStates
    {
        IDLE,
        BASE_GAME,
        FREE_GAME,
        WAITE_CHANGE_FREE_RESDATA,
        HISTORY,
        LOCK
    }
}
