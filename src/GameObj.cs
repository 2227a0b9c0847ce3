using UnityEngine;

/// <summary>
/// The loaded bundles and the scene's set-up flags; lineBoxs covers five reels of three rows.
/// </summary>
public class GameObj : IGameObj
{
    public AssetBundle baseGameBundle { get; set; }
    public AssetBundle freeGameBundle { get; set; }
    public AssetBundle freeSelectBundle { get; set; }
    public AssetBundle gambleBundle { get; set; }
    public AssetBundle screenBundle { get; set; }
    public bool[,] lineBoxs { get; set; } = new bool[5, 3];
    public bool reel { get; set; }
    public bool speedBtn { get; set; }
    public bool freeTimes { get; set; }
    public bool recoveryFreeTimesMsg { get; set; }
    public bool playerWin { get; set; }
    public bool recoveryWin { get; set; }
}
