/// <summary>
/// The platform the game runs on. Injected; nothing of it is read yet.
/// </summary>
public interface IPlatFormService
{
}
