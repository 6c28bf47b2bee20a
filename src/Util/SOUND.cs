using UnityEngine;

namespace Util
{
    /// <summary>
    /// The game's sound effects.
    /// </summary>
    public class SOUND
    {
        /// <summary>
        /// isOneShot plays the clip over what the source plays; otherwise it becomes the source's
        /// clip and plays from the start.
        /// </summary>
        public static void PlaySound(AudioSource source, AudioClip clip, bool isOneShot)
        {
            if (isOneShot)
            {
                source.PlayOneShot(clip);
                return;
            }
            source.clip = clip;
            source.Play();
        }
    }
}
