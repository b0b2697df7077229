// Plain stand-in for the Unity engine, written from what src/ calls: the components the scripts use.
// Bodies keep their values but are not simulated; renderers and audio keep their state but show and
// play nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public bool isKinematic { get; set; }

        /// <summary>A force acting for one physics step of 0.02 s on a body of mass 1.</summary>
        public void AddForce(Vector2 force) => velocity = (Vector3)velocity + (Vector3)force * 0.02f;
    }

    public class PhysicsMaterial2D : Object
    {
        public float bounciness;
    }

    public class Collider2D : Component
    {
        public PhysicsMaterial2D sharedMaterial { get; set; }
    }

    public class CircleCollider2D : Collider2D { }

    public class BoxCollider2D : Collider2D { }

    public class Collision2D
    {
        /// <summary>For the host, which delivers contacts.</summary>
        public Collision2D(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
    }

    public static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            ignored.Add((collider1, collider2));
            ignored.Add((collider2, collider1));
        }

        /// <summary>For the host: whether contacts between the two are skipped.</summary>
        public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.Contains((collider1, collider2));
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }

    public class Light : Component
    {
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[2];
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
        public override string ToString() => string.Join(" - ", positions);
    }

    public class TrailRenderer : Component
    {
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public class AudioSource : Component
    {
        [NonSerialized] internal bool awoken;
        public bool playOnAwake = true;
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Component
    {
        [NonSerialized] readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        /// <summary>For the host: animation events, trigger name to the method that the clip's event sends.</summary>
        public Dictionary<string, string> events = new Dictionary<string, string>();

        public void SetTrigger(string name)
        {
            parameters[name] = 1f;
            if (events.TryGetValue(name, out string method)) Engine.events.Add((gameObject, method));
        }

        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out float v) ? v : 0f;
        public override string ToString() => string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
    }

    /// <summary>Screen units are world units in the stand-in.</summary>
    public class Camera : Component
    {
        public static Camera main => GameObject.All().FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}
