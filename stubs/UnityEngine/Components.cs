// Stand-in for the Unity engine, not the engine: animation, sound, particles and sprites, with the
// members that the game's scripts and the example call. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>There is no animation controller: the parameters are kept (a fired trigger reads true
    /// through GetBool) and the current state is a name that the layout may set.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public string state = "";

        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }
}
