/// <summary>
/// Recovery data of the base game. Injected; nothing of it is read yet.
/// </summary>
public interface IBaseGameRecovery
{
}
