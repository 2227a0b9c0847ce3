/// <summary>
/// Recovery data of the free game.
/// </summary>
public class FreeGameRecovery : IFreeGameRecovery
{
}
