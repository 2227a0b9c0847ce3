using System.Collections.Generic;

namespace GameWebSocketServer
{
    /// <summary>
    /// One win line of the server's reply to a spin.
    /// </summary>
    public class ServerResponseWinLineDetail
    {
        public int WinType;
        public int LineNo;
        public int SymbolID;
        public int SymbolCount;
        public double WinCredit;
        public double Multiply;
        /// <summary>
        /// Each cell of the line as [reel, row].
        /// </summary>
        public List<int[]> Position = new List<int[]>();
        public int[] firstWinSymbolIndex;
        public double winLineAmount;
        public bool uesed;
    }
}
