// Stand-in for Unity's built-in components (UnityEngine): transform, renderers, 2D physics bodies
// and colliders, particles, animation, audio and camera. They hold state only: nothing is drawn,
// simulated or heard.
using System;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        /// <summary>Set by the scene; an inactive parent makes its children inactive in the hierarchy.</summary>
        public Transform parent;

        public Vector3 up => rotation * Vector3.up;

        /// <summary>Turns by the Euler angles, in degrees, about the object's own axes.</summary>
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;
    }

    public class RectTransform : Transform { }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class Gradient
    {
        public string name;
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Rigidbody2D : Component
    {
        /// <summary>Held, not simulated: the body does not move by it.</summary>
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        bool on = true;
        public bool isTrigger;

        /// <summary>A disabled collider takes no contact, and its contacts end.</summary>
        public override bool enabled
        {
            get => on;
            set { on = value; if (!value) Engine.DropContacts(); }
        }

        public bool IsTouching(Collider2D collider) => Engine.Touching(this, collider);
        public bool IsTouchingLayers() => Engine.Touching(this, null);
    }

    public class CircleCollider2D : Collider2D { }

    public class EdgeCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collision2D(Collider2D other) { collider = other; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        MinMaxGradient startColor = new MinMaxGradient(Color.white);

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public MinMaxGradient startColor { get => system.startColor; set => system.startColor = value; }
        }

        public struct MinMaxGradient
        {
            public Color color;
            public Gradient gradient;
            public MinMaxGradient(Color color) { this.color = color; gradient = null; }
            public MinMaxGradient(Gradient gradient) { color = Color.white; this.gradient = gradient; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
            public override string ToString() => gradient != null ? gradient.name : color.ToString();
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
        public bool Play() => isPlaying = true;
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public bool mute, isPlaying;

        /// <summary>Kept between 0 and 1.</summary>
        public float volume { get => level; set => level = Math.Clamp(value, 0, 1); }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var gameObject in Engine.Objects)
                    if (gameObject.tag == "MainCamera" && gameObject.activeInHierarchy) return gameObject.GetComponent<Camera>();
                return null;
            }
        }

        /// <summary>An orthographic view: screen pixels to world units around the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(
                transform.position.x + (point.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                transform.position.y + (point.y / Screen.height * 2 - 1) * orthographicSize,
                transform.position.z + point.z);
        }
    }
}
