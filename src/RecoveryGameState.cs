/// <summary>
/// Where an interrupted game stood, as the server's recovery data gives it.
/// </summary>
public class RecoveryGameState : IRecoveryGameState
{
    public bool needRecovery { get; set; }
    public int currentScene { get; set; }
    public int currentState { get; set; }
}
