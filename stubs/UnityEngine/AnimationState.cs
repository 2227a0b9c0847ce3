// Stand-in for UnityEngine.AnimationState of the Unity engine.
namespace UnityEngine
{
    public class AnimationState
    {
        public float time { get; set; }
    }
}
