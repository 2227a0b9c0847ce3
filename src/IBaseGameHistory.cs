/// <summary>
/// The last base-game round, as the history shows it.
/// </summary>
public interface IBaseGameHistory
{
    uint currentWin { get; set; }
    uint win { get; set; }
    ulong credit { get; set; }
}
