// Stand-in for UnityEngine.WaitForSeconds of the Unity engine: a coroutine waits this long in scaled time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
