// Stand-in for UnityEngine.MeshRenderer of the Unity engine.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
