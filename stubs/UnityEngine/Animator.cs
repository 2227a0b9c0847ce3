// Stand-in for UnityEngine.Animator of the Unity engine: keeps its parameters and the state it was told
// to play; no state machine runs. Animation events are called by the host where a clip would end.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>The state last played.</summary>
        public string playing { get; private set; }

        public bool GetBool(string name)
        {
            return parameters.ContainsKey(name) && (bool)parameters[name];
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            playing = stateName;
        }

        public void PlayInFixedTime(string stateName)
        {
            playing = stateName;
        }
    }
}
