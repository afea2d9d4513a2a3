/*
 * Small replacement for the renvalix.api library: Singleton<T> and SoundManager. There is no
 * audio device, so SoundManager writes what it would play to the console.
 */
using System;
using UnityEngine;

namespace renvalix.api
{
    /// <summary>The one instance of a plain class, made on first use.</summary>
    public static class Singleton<T> where T : class, new()
    {
        static T instance;

        public static T Instance => instance ?? (instance = new T());
    }

    public class SoundManager
    {
        public static SoundManager Instance => Singleton<SoundManager>.Instance;

        public void playBGM(AudioClip clip, bool loop)
        {
            Console.WriteLine("BGM " + clip.name + (loop ? " (loop)" : string.Empty));
        }

        public void playSFX(AudioClip clip)
        {
            Console.WriteLine("SFX " + clip.name);
        }
    }
}
