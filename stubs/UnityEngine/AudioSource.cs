// Stand-in for UnityEngine.AudioSource: plays nothing aloud, but keeps what it plays so a host can
// see it: isPlaying for clip, and lastPlayed for the last clip started either way.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public AudioClip lastPlayed { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            lastPlayed = clip;
        }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastPlayed = clip; }
    }
}
