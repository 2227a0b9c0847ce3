// Stand-in for UnityEngine.Coroutine of the Unity engine: the handle StartCoroutine returns.
namespace UnityEngine
{
    public class Coroutine
    {
    }
}
