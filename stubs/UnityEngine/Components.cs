// Stand-in for the Unity engine: components and assets that only hold their values. Nothing is
// drawn or heard; sprites, clips and animator controllers are named placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class RuntimeAnimatorController : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TrailRenderer : Behaviour
    {
        public Color startColor;
        public Color endColor;
        public AnimationCurve widthCurve;
    }

    public class AnimationCurve
    {
        readonly List<(float time, float value)> keys = new List<(float time, float value)>();

        public int AddKey(float time, float value)
        {
            keys.Add((time, value));
            return keys.Count - 1;
        }
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public readonly List<string> triggers = new List<string>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Every clip played, in order, for the host to read.</summary>
        public readonly List<AudioClip> playedClips = new List<AudioClip>();
        [System.NonSerialized] float playingUntil;

        public bool isPlaying { get { return Time.realtimeSinceStartup < playingUntil; } }

        public void PlayOneShot(AudioClip clip)
        {
            playedClips.Add(clip);
            if (clip != null && Time.realtimeSinceStartup + clip.length > playingUntil) playingUntil = Time.realtimeSinceStartup + clip.length;
        }
    }

    /// <summary>The stand-in's screen is the world, so a screen point is its own world point.</summary>
    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Canvas : Behaviour { }
}
