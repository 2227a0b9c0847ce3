using UnityEngine;

/// <summary>
/// The loaded bundles, and flags that the scene's objects raise when they are set up.
/// </summary>
public interface IGameObj
{
    AssetBundle baseGameBundle { get; set; }
    AssetBundle freeGameBundle { get; set; }
    AssetBundle freeSelectBundle { get; set; }
    AssetBundle gambleBundle { get; set; }
    AssetBundle screenBundle { get; set; }
    bool[,] lineBoxs { get; set; }
    bool reel { get; set; }
    bool speedBtn { get; set; }
    bool freeTimes { get; set; }
    bool recoveryFreeTimesMsg { get; set; }
    bool playerWin { get; set; }
    bool recoveryWin { get; set; }
}
