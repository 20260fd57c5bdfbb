// Stands in for the Unity engine: sprites, animation, sound and colliders as plain state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public int sortingOrder { get; set; }
    }

    /// <summary>
    /// Holds the parameters the scripts set; it plays no animation.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public override string ToString()
        {
            return string.Join(" ", bools.Select(b => b.Key + "=" + b.Value));
        }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Seconds; the host gives each placeholder clip one.
        /// </summary>
        public float length { get; set; }
    }

    /// <summary>
    /// The sound device's stand-in: Play prints the clip's name, and the source counts as playing
    /// until the clip's length has passed.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private float playingUntil = float.MinValue;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;

        public bool isPlaying
        {
            get { return Time.time < playingUntil; }
        }

        public void Play()
        {
            if (clip != null)
            {
                Console.WriteLine(FormattableString.Invariant($"sound: {clip.name} at volume {volume}"));
                playingUntil = Time.time + clip.length;
            }
        }
    }

    /// <summary>
    /// The host sends OnTriggerEnter2D and OnTriggerExit2D when two of them touch or part.
    /// </summary>
    public class Collider2D : Behaviour
    {
    }
}
