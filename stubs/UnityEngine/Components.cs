// Stand-in for Unity's engine: components with plain state (renderers, physics, animation,
// particles, audio) and blank placeholder assets.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity has no public Sprite constructor and makes sprites with Sprite.Create; here any name
    /// makes a blank sprite.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Texture : Object
    {
        public Texture(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public void SetTexture(string name, Texture value) => properties[name] = value;
        public void SetColor(string name, Color value) => properties[name] = value;
        public void SetTextureOffset(string name, Vector2 value) => properties[name + " offset"] = value;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer
    {
        public Color startColor = Color.white;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        public Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    /// <summary>
    /// Records the state played. A state that the scene gave an event (a method and a time) sends
    /// that method to the object's behaviours after that time, unless another state is played first.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, (string method, float time)> events = new Dictionary<string, (string, float)>();
        int plays;

        public string state { get; private set; }

        public void AddEvent(string stateName, string method, float time)
        {
            events[stateName] = (method, time);
        }

        public void Play(string stateName)
        {
            if (stateName == state)
            {
                return;
            }
            state = stateName;
            int play = ++plays;
            if (events.TryGetValue(stateName, out (string method, float time) e))
            {
                PlayerLoop.After(e.time, () =>
                {
                    if (plays == play)
                    {
                        PlayerLoop.SendMessage(gameObject, e.method);
                    }
                });
            }
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Only a flag is set here, and no particles are emitted, unlike Unity.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        /// <summary>
        /// Plays nothing in this stub, whereas Unity plays the clip at that point on a temporary
        /// object that it removes afterwards.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }
    }
}
