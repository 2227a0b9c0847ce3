/// <summary>
/// The reel strips of the server's reply and the symbol names.
/// </summary>
public interface IMathStrips
{
    int reelXCount { get; set; }
    int reelYCount { get; set; }
    uint[] getBaseGameStripByReelNum(int reelNum);
    uint[] getFreeGameStripByReelNum(int reelNum);
    string[] strSymbolID { get; set; }
}
