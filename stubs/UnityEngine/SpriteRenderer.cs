// Stand-in for UnityEngine.SpriteRenderer of the Unity engine.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; }
    }
}
