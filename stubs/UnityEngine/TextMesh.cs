// Stand-in for UnityEngine.TextMesh of the Unity engine: the text an object shows.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; }
    }
}
