// Stand-in for UnityEngine.Texture2D of the Unity engine: a blank texture of one pixel.
namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width { get; } = 1;
        public int height { get; } = 1;
    }
}
