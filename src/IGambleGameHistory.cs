/// <summary>
/// The gamble's history. Injected; nothing of it is read yet.
/// </summary>
public interface IGambleGameHistory
{
}
