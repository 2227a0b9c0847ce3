/// <summary>
/// The game's function switches. Injected; nothing of it is read yet.
/// </summary>
public interface IFunctionSetting
{
}
