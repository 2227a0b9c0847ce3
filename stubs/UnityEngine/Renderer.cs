// Stand-in for UnityEngine.Renderer of the Unity engine: only whether it draws; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }
}
