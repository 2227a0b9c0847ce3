/// <summary>
/// The reel strips of the server's reply, one strip of symbol ids a reel, and the symbol names by id.
/// </summary>
public class MathStrips : IMathStrips
{
    public int reelXCount { get; set; }
    public int reelYCount { get; set; }
    public uint[][] baseGameStrips { get; set; }
    public uint[][] freeGameStrips { get; set; }
    public string[] strSymbolID { get; set; }

    public uint[] getBaseGameStripByReelNum(int reelNum)
    {
        return baseGameStrips[reelNum];
    }

    public uint[] getFreeGameStripByReelNum(int reelNum)
    {
        return freeGameStrips[reelNum];
    }
}
