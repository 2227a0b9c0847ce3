/// <summary>
/// The free spins of a recorded free game.
/// </summary>
public class FreeGameHistory : IFreeGameHistory
{
    public int freeCurrentTimes { get; set; }
    public int freeMaxTimes { get; set; }
}
