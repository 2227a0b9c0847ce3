/// <summary>
/// The gamble's history.
/// </summary>
public class GambleGameHistory : IGambleGameHistory
{
}
