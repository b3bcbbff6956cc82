// Stand-in for the engine (not the engine itself): silent audio, blank sprites, text assets and
// particles, written from the calls that src/ makes. See ../../../shared/engine.md.
using System;

namespace UnityEngine
{
    /// <summary>A silent placeholder.</summary>
    public class AudioClip : Object
    {
        public readonly float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    /// <summary>While it plays, time advances each frame up to the clip's length, where it stops.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float time;
        private float vol = 1f;

        public bool isPlaying { get; private set; }

        public float volume
        {
            get => vol;
            set => vol = Math.Clamp(value, 0f, 1f);
        }

        public void Play() => isPlaying = clip;

        public void Pause() => isPlaying = false;

        public void Stop()
        {
            isPlaying = false;
            time = 0f;
        }

        internal void Advance(float dt)
        {
            if (isPlaying)
            {
                time = Math.Min(time + dt, clip.length);
                isPlaying = time < clip.length;
            }
        }
    }

    public static class AudioListener
    {
        /// <summary>The clips are silent.</summary>
        public static void GetOutputData(float[] samples, int channel) => Array.Clear(samples, 0, samples.Length);
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }

        public override string ToString() => text;
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public float duration;
        public float startLifetime;
    }
}
