/// <summary>
/// Recovery data of the free game. Injected; nothing of it is read yet.
/// </summary>
public interface IFreeGameRecovery
{
}
