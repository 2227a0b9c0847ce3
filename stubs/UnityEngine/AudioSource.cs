// Stand-in for UnityEngine.AudioSource of the Unity engine: plays nothing, but keeps what it was told to
// play and when, in 44.1 kHz samples of scaled time.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private const float SampleRate = 44100f;
        private bool played;
        private float startAt;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;

        public bool isPlaying
        {
            get { return played && Time.time >= startAt; }
        }

        public void Play()
        {
            Play(0);
        }

        /// <summary>Starts after the given delay in samples.</summary>
        public void Play(ulong delay)
        {
            played = true;
            startAt = Time.time + delay / SampleRate;
        }

        public void Stop()
        {
            played = false;
        }
    }
}
