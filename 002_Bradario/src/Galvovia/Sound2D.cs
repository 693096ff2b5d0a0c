using UnityEngine;

namespace Galvovia
{
    /// <summary>
    /// Plays sound effects that have no place in the scene, through one shared audio source.
    /// </summary>
    public static class Sound2D
    {
        private static AudioSource source;

        /// <summary>
        /// While set, nothing plays.
        /// </summary>
        public static bool Muted;

        public static void Play(AudioClip clip)
        {
            Play(clip, 1f);
        }

        public static void Play(AudioClip clip, float volume)
        {
            if (Muted || clip == null)
            {
                return;
            }
            if (source == null)
            {
                var holder = new GameObject(typeof(Sound2D).Name);
                Object.DontDestroyOnLoad(holder);
                source = holder.AddComponent<AudioSource>();
            }
            source.PlayOneShot(clip, volume);
        }
    }
}
