/// <summary>
/// The free game's main camera and its sound sources.
/// </summary>
public class FreeGameMainCameraView : GameMainCameraView {
}
