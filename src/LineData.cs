using UnityEngine;

/// <summary>
/// Pay lines take five colours in turn; the sprites of a line are in the folder named after its colour.
/// </summary>
public class LineData : ILineData
{
    private static readonly Color[] colors =
    {
        new Color(1f, 0f, 0f, 1f),
        new Color(1f, 1f, 0f, 1f),
        new Color(0f, 1f, 0f, 1f),
        new Color(0f, 0.5f, 1f, 1f),
        new Color(0.7f, 0f, 1f, 1f)
    };
    private static readonly string[] fileNames = { "red", "yellow", "green", "blue", "purple" };

    public Color getLineColorByLineNum(int lineNum)
    {
        return colors[lineNum % colors.Length];
    }

    public string getLineFileNameByLineNum(int lineNum)
    {
        return fileNames[lineNum % fileNames.Length];
    }
}
