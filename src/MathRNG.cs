/*
 * Holds the server's spin result and the values worked out from it, shared by every mediator it is
 * injected into. Its one behaviour hands out win lines in turn through nextWinData. Setting
 * winLineDatas sends that turn back to the first line.
 */
using System.Collections.Generic;
using GameWebSocketServer;

/// <summary>
/// The server's reply to a spin and what the game works out from it.
/// </summary>
public class MathRNG : IMathRNG
{
    private List<ServerResponseWinLineDetail> winLines;
    /// <summary>
    /// Position of the line that nextWinData returns next; each call leaves it below
    /// winLines.Count.
    /// </summary>
    private int nextWinIndex;

    /// <summary>
    /// New win lines start nextWinData from the first line again.
    /// </summary>
    public List<ServerResponseWinLineDetail> winLineDatas
    {
        get { return winLines; }
        set
        {
            winLines = value;
            nextWinIndex = 0;
        }
    }

    public ServerResponseWinLineDetail nextWinData()
    {
        ServerResponseWinLineDetail data = winLines[nextWinIndex % winLines.Count];
        nextWinIndex = (nextWinIndex + 1) % winLines.Count;
        return data;
    }

    public uint[] baseGameRNG { get; set; }
    public double sumWinAmount { get; set; }
    public double sumFreeWinAmount { get; set; }
    public double sumGambleAmount { get; set; }
    public double inGambleSumWinAmount { get; set; }
    /// <summary>
    /// The camera plays symbols[topSymbolID] only when this is zero or more, so a negative value
    /// plays no symbol sound.
    /// </summary>
    public int topSymbolID { get; set; }
    public bool[,] allWildPosition { get; set; }
    public bool[,] allS1Position { get; set; }
    public bool[] haveC1 { get; set; }
    public bool[] haveS1 { get; set; }
    public bool[] haveWild { get; set; }
    public bool hitAllReelStop { get; set; }
    public bool waitRNG { get; set; }
    public int hitFreeCount { get; set; }
    public int alreadyPlayFreeTimes { get; set; }
    public int[] freeSpinTimes { get; set; }
    public int freeSpinTimeSelect { get; set; }
    public int[] freeGameMultipliers { get; set; }
    public int freeGameMultiplierSelect { get; set; }
}
