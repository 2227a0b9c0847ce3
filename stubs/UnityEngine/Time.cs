// Stand-in for UnityEngine.Time of the Unity engine: the scaled clock that the engine stand-in advances.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }
}
