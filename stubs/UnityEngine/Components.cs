// Plain stand-in for Unity's built-in components and assets. Art and sound are blank placeholders
// (a Sprite or an AudioClip is a name); components keep the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string property, float value) { floats[property] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) { integers[name] = value; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute, loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying && !mute) Engine.Print("[sound] " + name + ": " + clip.name + (loop ? " (loop)" : ""));
        }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public float startLifetime = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public MainModule main { get { return new MainModule(this); } }

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public float startLifetimeMultiplier { get { return system.startLifetime; } }
        }
    }

    /// <summary>An orthographic camera; the viewport maps onto size and the screen's aspect.</summary>
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float aspect = (Screen.width * rect.width) / (Screen.height * rect.height);
            Vector3 p = transform.position;
            return new Vector3(p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, p.z + v.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal virtual Vector2 Size { get { return new Vector2(1, 1); } }
        internal virtual Vector2 Offset { get { return Vector2.zero; } }

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            float ax = a.x + Offset.x, ay = a.y + Offset.y, bx = b.x + other.Offset.x, by = b.y + other.Offset.y;
            // This is an axis-aligned box test on position plus offset that ignores rotation and
            // scale, unlike Unity's physics. Any Collider2D other than a box counts as 1 by 1.
            // Edges that only touch do not overlap: boxes of width 1 at x 0 and x 1 give 2 < 2,
            // which is false.
            return Math.Abs(ax - bx) * 2 < Size.x + other.Size.x && Math.Abs(ay - by) * 2 < Size.y + other.Size.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        internal override Vector2 Size { get { return size; } }
        internal override Vector2 Offset { get { return offset; } }
    }

    /// <summary>A 3D box; only rigidbodies meet it, as 3D and 2D physics are apart in Unity.</summary>
    public class BoxCollider : Component
    {
        public Vector3 size = Vector3.one;

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    /// <summary>Falls under gravity, spins by its torque, and reports meeting another collider once.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        bool collided;

        public void AddTorque(float x, float y, float z) { angularVelocity = angularVelocity + new Vector3(x, y, z); }

        internal void Step(float dt)
        {
            velocity = velocity + new Vector3(0, -9.81f * dt, 0);
            transform.position = transform.position + velocity * dt;
            transform.eulerAngles = transform.eulerAngles + angularVelocity * dt;
            BoxCollider own = GetComponent<BoxCollider>();
            // Unlike Unity, contact is reported once in the body's whole life, only against boxes
            // without a rigidbody, with z ignored, and only to this object's own scripts.
            if (collided || own == null) return;
            foreach (BoxCollider other in Engine.Components<BoxCollider>())
                if (other.gameObject != gameObject && other.GetComponent<Rigidbody>() == null && own.Overlaps(other))
                {
                    collided = true;
                    foreach (Component c in gameObject.components.ToArray())
                        if (c is MonoBehaviour mb && mb.isActiveAndEnabled) Engine.Call(mb, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
                    return;
                }
        }
    }
}
