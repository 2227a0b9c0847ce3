/*
 * Builds the lookup once, in the constructor, and keeps it read-only. It covers cells on reels 0
 * to 3 only, because reel 4 has no next reel. Keys are the reel digit followed by the row digit.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Works out allPositions from the 25 pay lines, each given as its row on reels 0 to 4.
/// </summary>
public class LinesPositionData : ILinesPositionData
{
    /// <summary>
    /// Row values run 0 to 2, one for each of the three rows.
    /// </summary>
    private static readonly int[][] payLines =
    {
        new[] { 1, 1, 1, 1, 1 }, new[] { 0, 0, 0, 0, 0 }, new[] { 2, 2, 2, 2, 2 }, new[] { 0, 1, 2, 1, 0 },
        new[] { 2, 1, 0, 1, 2 }, new[] { 0, 0, 1, 2, 2 }, new[] { 2, 2, 1, 0, 0 }, new[] { 1, 0, 0, 0, 1 },
        new[] { 1, 2, 2, 2, 1 }, new[] { 1, 0, 1, 2, 1 }, new[] { 1, 2, 1, 0, 1 }, new[] { 0, 1, 0, 1, 0 },
        new[] { 2, 1, 2, 1, 2 }, new[] { 0, 1, 1, 1, 0 }, new[] { 2, 1, 1, 1, 2 }, new[] { 1, 1, 0, 1, 1 },
        new[] { 1, 1, 2, 1, 1 }, new[] { 0, 0, 2, 0, 0 }, new[] { 2, 2, 0, 2, 2 }, new[] { 0, 2, 0, 2, 0 },
        new[] { 2, 0, 2, 0, 2 }, new[] { 1, 0, 2, 0, 1 }, new[] { 1, 2, 0, 2, 1 }, new[] { 0, 2, 2, 2, 0 },
        new[] { 2, 0, 0, 0, 2 }
    };

    public LinesPositionData()
    {
        allPositions = new Dictionary<string, int[]>();
        for (int reel = 0; reel < 4; reel++)
        {
            for (int row = 0; row < 3; row++)
            {
                // Distinct merges lines that take the same step, and OrderBy sorts the rows. For
                // "00", eight lines start in row 0 and go on to rows 0, 1, 0, 1, 1, 0, 2, 2, which
                // gives {0, 1, 2}.
                allPositions["" + reel + row] = payLines
                    .Where(line => line[reel] == row)
                    .Select(line => line[reel + 1])
                    .Distinct()
                    .OrderBy(next => next)
                    .ToArray();
            }
        }
    }

    public Dictionary<string, int[]> allPositions { get; }
}
