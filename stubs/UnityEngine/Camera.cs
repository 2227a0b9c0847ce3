// Stand-in for UnityEngine.Camera of the Unity engine: its view settings; nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Rect rect { get; set; }
        public float orthographicSize { get; set; }
    }
}
