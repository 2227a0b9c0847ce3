/// <summary>
/// Each reel's place on its strip while rolling, and its stop countdown, for five reels.
/// </summary>
public class ReelData : IReelData
{
    public int[] nowIconIndex { get; set; } = new int[5];
    public int[] stopIndex { get; set; } = new int[5];
}
