/// <summary>
/// Each reel's place on its strip while rolling, and its stop countdown.
/// </summary>
public interface IReelData
{
    int[] nowIconIndex { get; set; }
    int[] stopIndex { get; set; }
}
