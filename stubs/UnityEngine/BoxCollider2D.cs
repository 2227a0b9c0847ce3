// Stand-in for UnityEngine.BoxCollider2D of the Unity engine; no physics.
namespace UnityEngine
{
    public class BoxCollider2D : Behaviour
    {
    }
}
