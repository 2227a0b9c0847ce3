using UnityEngine;

/// <summary>
/// Each pay line's colour and the folder of its line sprites.
/// </summary>
public interface ILineData
{
    Color getLineColorByLineNum(int lineNum);
    string getLineFileNameByLineNum(int lineNum);
}
