using GamesEvent;

/// <summary>
/// Where the game is and what it is doing.
/// </summary>
public class GameState : IGameState
{
    public GameStates currentState { get; set; }
    public GameScenes currentScene { get; set; }
    public GameScenes lastScene { get; set; }
    public AutoPlayStates autoPlayState { get; set; }
    public BigwinStates bigwinState { get; set; }
}
