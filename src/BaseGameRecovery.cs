/// <summary>
/// Recovery data of the base game.
/// </summary>
public class BaseGameRecovery : IBaseGameRecovery
{
}
