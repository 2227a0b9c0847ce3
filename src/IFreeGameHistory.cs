/// <summary>
/// The free spins of a recorded free game.
/// </summary>
public interface IFreeGameHistory
{
    int freeCurrentTimes { get; set; }
    int freeMaxTimes { get; set; }
}
