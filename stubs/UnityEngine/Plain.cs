// Plain stand-ins for Unity's renderer, physics and audio: GUI, Event, Texture, Texture2D, Resources,
// Camera, AudioSource, ParticleSystem, Mesh, Physics, Collision, Rigidbody, CharacterController,
// WaitForSeconds. Nothing is drawn or heard; bodies move by their velocity with no gravity or
// collisions.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static int depth;
        public static Color color = Color.white;

        public static void DrawTexture(Rect position, Texture image) { }
    }

    /// <summary>The GUI event that OnGUI is handling.</summary>
    public class Event
    {
        public static Event current;
        public EventType type;
    }

    public enum EventType { Layout, Repaint }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        Color[,] pixels;

        public Texture2D(int width, int height) => pixels = new Color[width, height];

        /// <summary>A pixel outside the texture is ignored.</summary>
        public void SetPixel(int x, int y, Color color)
        {
            if (x < pixels.GetLength(0) && y < pixels.GetLength(1))
                pixels[x, y] = color;
        }

        public void Apply() { }
    }

    public static class Resources
    {
        /// <summary>A blank placeholder named after the path.</summary>
        public static Object Load(string path, System.Type type) => new GameObject(path, false);
    }

    public class Camera : Behaviour
    {
        public float[] layerCullDistances = new float[32];
        public float fieldOfView = 60;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Clear() { }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];

        public void RecalculateBounds() { }
    }

    public static class Physics
    {
        public static List<string> ignoredLayerCollisions = new List<string>();

        public static void IgnoreLayerCollision(int layer1, int layer2) => ignoredLayerCollisions.Add(layer1 + "-" + layer2);
    }

    public class Collision { }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        public Vector3 position => transform.position;

        /// <summary>An impulse on a body of mass 1 adds to its velocity.</summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;

        public void Sleep() => velocity = Vector3.zero;

        void Update()
        {
            if (!isKinematic)
                transform.position += velocity * Time.deltaTime;
        }
    }

    public class CharacterController : Component
    {
        public bool isGrounded;

        /// <summary>Never below height 0; grounded when a move ends there.</summary>
        public void Move(Vector3 motion)
        {
            Vector3 target = transform.position + motion;
            isGrounded = target.y <= 0;
            if (isGrounded)
                target.y = 0;
            transform.position = target;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum TextAnchor { UpperLeft }
}
