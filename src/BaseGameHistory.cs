/// <summary>
/// The last base-game round, as the history shows it.
/// </summary>
public class BaseGameHistory : IBaseGameHistory
{
    public uint currentWin { get; set; }
    public uint win { get; set; }
    public ulong credit { get; set; }
}
