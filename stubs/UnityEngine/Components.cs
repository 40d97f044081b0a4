// Stand-in for UnityEngine's remaining components: Renderer, ParticleSystem, Animator, AudioSource/AudioListener; and QualitySettings.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        Material own;
        // Like the engine: the first read of material gives this renderer its own copy of the shared one.
        public Material material
        {
            get { if (own == null && sharedMaterial != null) sharedMaterial = own = new Material(sharedMaterial); return own; }
            set { sharedMaterial = own = value; }
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public string state { get; private set; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && (bool)v; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out var v) ? (int)v : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out var v) ? (float)v : 0f; }
        /// <summary>
        /// Stored as a bool that stays true; Unity's trigger resets itself once a transition
        /// consumes it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void Play(string stateName) { state = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, mute, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public static class QualitySettings
    {
        static int level = 2;
        /// <summary>
        /// Only stores the index; applyExpensiveChanges is ignored and no rendering settings
        /// change, unlike Unity.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }
}
