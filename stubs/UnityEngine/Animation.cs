// Stand-in for UnityEngine.Animation of the Unity engine: no clip runs, but it keeps which clip plays.
// A clip's animation events are called by the host (the example or a test) where the clip would end.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>The clip now playing, "" for the default clip, or null.</summary>
        public string playing { get; private set; }

        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name))
                {
                    states[name] = new AnimationState();
                }
                return states[name];
            }
        }

        public bool Play()
        {
            playing = string.Empty;
            return true;
        }

        public bool Play(string name)
        {
            playing = name;
            return true;
        }

        public void Stop()
        {
            playing = null;
        }

        public void Stop(string name)
        {
            if (playing == name)
            {
                playing = null;
            }
        }
    }
}
