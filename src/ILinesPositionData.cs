using System.Collections.Generic;

/// <summary>
/// For a cell, keyed by its reel and row digits ("21" is reel 2, row 1), the rows of the next reel that
/// a pay line through it goes on to.
/// </summary>
public interface ILinesPositionData
{
    Dictionary<string, int[]> allPositions { get; }
}
