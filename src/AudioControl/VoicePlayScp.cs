using System.Collections;
using UnityEngine;

namespace AudioControl
{
    /// <summary>
    /// Sits on "VoicePlay" beside its AudioSource and plays the touch sounds there. The on/off
    /// state is static, so it is kept across scene loads like the voice button's.
    /// </summary>
    public class VoicePlayScp : MonoBehaviour
    {
        private const string touchPath = "Audio/touch";
        private const string touch2Path = "Audio/touch2";

        private static bool mute = false;

        private AudioSource audioSource;
        private AudioClip touchClip;
        private AudioClip touch2Clip;

        void Awake()
        {
            audioSource = GetComponent<AudioSource>();
            audioSource.mute = mute;
            touchClip = Resources.Load<AudioClip>(touchPath);
            touch2Clip = Resources.Load<AudioClip>(touch2Path);
        }

        /// <summary>
        /// Run as a coroutine: the sound starts at once, before the first yield.
        /// </summary>
        public IEnumerator PlayAudio_Touch()
        {
            audioSource.PlayOneShot(touchClip);
            yield return null;
        }

        public void PlayAudio_Touch2()
        {
            audioSource.PlayOneShot(touch2Clip);
        }

        public void TurnOn()
        {
            mute = false;
            audioSource.mute = mute;
        }

        public void TurnOff()
        {
            mute = true;
            audioSource.mute = mute;
        }
    }
}
