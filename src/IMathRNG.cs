using System.Collections.Generic;
using GameWebSocketServer;

/// <summary>
/// The server's reply to a spin and what the game works out from it.
/// </summary>
public interface IMathRNG
{
    List<ServerResponseWinLineDetail> winLineDatas { get; set; }
    /// <summary>
    /// The next win line, from the first, round and round.
    /// </summary>
    ServerResponseWinLineDetail nextWinData();
    uint[] baseGameRNG { get; set; }
    double sumWinAmount { get; set; }
    double sumFreeWinAmount { get; set; }
    double sumGambleAmount { get; set; }
    double inGambleSumWinAmount { get; set; }
    int topSymbolID { get; set; }
    bool[,] allWildPosition { get; set; }
    bool[,] allS1Position { get; set; }
    bool[] haveC1 { get; set; }
    bool[] haveS1 { get; set; }
    bool[] haveWild { get; set; }
    bool hitAllReelStop { get; set; }
    bool waitRNG { get; set; }
    int hitFreeCount { get; set; }
    int alreadyPlayFreeTimes { get; set; }
    int[] freeSpinTimes { get; set; }
    int freeSpinTimeSelect { get; set; }
    int[] freeGameMultipliers { get; set; }
    int freeGameMultiplierSelect { get; set; }
}
