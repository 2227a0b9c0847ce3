/// <summary>
/// Where an interrupted game stood, as the server's recovery data gives it.
/// </summary>
public interface IRecoveryGameState
{
    bool needRecovery { get; set; }
    int currentScene { get; set; }
    int currentState { get; set; }
}
