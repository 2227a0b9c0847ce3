using GamesEvent;

/// <summary>
/// Where the game is and what it is doing.
/// </summary>
public interface IGameState
{
    GameStates currentState { get; set; }
    GameScenes currentScene { get; set; }
    GameScenes lastScene { get; set; }
    AutoPlayStates autoPlayState { get; set; }
    BigwinStates bigwinState { get; set; }
}
