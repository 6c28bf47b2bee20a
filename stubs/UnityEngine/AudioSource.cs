// Stand-in for Unity's AudioSource: keeps its settings and whether it was told to play; no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        /// <summary>True after Play or PlayOneShot.</summary>
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void PlayOneShot(AudioClip clip) { isPlaying = true; }
    }
}
