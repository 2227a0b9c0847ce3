/// <summary>
/// The game's settings and the player's bet.
/// </summary>
public class GameData : IGameData
{
    public string gameVersion { get; set; }
    public string language { get; set; }
    public int[] betList { get; set; }
    /// <summary>
    /// Index into betList; the bet button steps it round modulo betList.Length, so with four bets
    /// index 3 goes back to 0.
    /// </summary>
    public int betIndex { get; set; }
    public int[] lineList { get; set; }
    public int lineIndex { get; set; }
    public double bet { get; set; }
    public double credit { get; set; }
    /// <summary>
    /// The volume given to each sound that the camera and the reels play.
    /// </summary>
    public float voiceLevel { get; set; }
    public int freegameTimesLimit { get; set; }
    public bool havePlayGamble { get; set; }
    public bool needUpdate { get; set; }
}
