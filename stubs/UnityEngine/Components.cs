// Stand-in for Unity's engine: sprites, renderers, audio, animator, 2D physics and UI components. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object
    {
        /// <summary>
        /// Unity's AudioClip has no public constructor, because clips come from assets or
        /// AudioClip.Create. Here the caller sets the length directly.
        /// </summary>
        public AudioClip(float length) { this.length = length; }
        public float length { get; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public class SpriteMask : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        Material mat;

        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;

        public int positionCount
        {
            get => points.Length;
            set => Array.Resize(ref points, value);
        }

        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) => points[index];

        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }

        public Material material => mat ??= new Material();
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission { get; set; }
        public float emissionRate { get; set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public string playedState { get; private set; }
        public float playedTime { get; private set; }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) => ints.TryGetValue(name, out int v) ? v : 0;

        public void Play(string stateName, int layer, float normalizedTime)
        {
            playedState = stateName;
            playedTime = normalizedTime;
        }

        /// <summary>
        /// Unity plays the state with that hash. This stub only records the number's digits as
        /// playedState.
        /// </summary>
        public void Play(int stateHash, int layer, float normalizedTime)
        {
            Play(stateHash.ToString(), layer, normalizedTime);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public int priority { get; set; } = 128;
        public float time { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; time = 0; }
    }

    public class Rigidbody2D : Component
    {
        Vector2 forces;

        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1;

        /// <summary>
        /// The mode is ignored, and mass plays no part. Unity applies an Impulse at once, as force
        /// divided by mass, but here every force is summed and applied as acceleration at the next
        /// Step.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            forces += force;
        }

        internal void Step(float dt)
        {
            velocity += (new Vector2(0, -9.81f) * gravityScale + forces) * dt;
            transform.position += (Vector3)(velocity * dt);
            forces = Vector2.zero;
        }
    }

    public class Collider2D : Behaviour { }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points { get; set; }
        public Vector2 offset { get; set; }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
