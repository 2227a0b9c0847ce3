/// <summary>
/// The platform the game runs on.
/// </summary>
public class PlatFormService : IPlatFormService
{
}
