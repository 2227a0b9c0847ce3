/// <summary>
/// The game's function switches.
/// </summary>
public class FunctionSetting : IFunctionSetting
{
}
