/// <summary>
/// The game's settings and the player's bet, as the server and the scene set them.
/// </summary>
public interface IGameData
{
    string gameVersion { get; set; }
    string language { get; set; }
    int[] betList { get; set; }
    int betIndex { get; set; }
    int[] lineList { get; set; }
    int lineIndex { get; set; }
    double bet { get; set; }
    double credit { get; set; }
    float voiceLevel { get; set; }
    int freegameTimesLimit { get; set; }
    bool havePlayGamble { get; set; }
    /// <summary>
    /// Set when the server's login reply says this version must be updated from the store.
    /// </summary>
    bool needUpdate { get; set; }
}
