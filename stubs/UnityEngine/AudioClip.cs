// Stand-in for UnityEngine.AudioClip of the Unity engine: a blank clip with a name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
