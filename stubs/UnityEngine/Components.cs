// Stands in for the Unity engine's components: 2D physics, sprites, sound, animation, particles and
// cameras. No physics engine, sound device or renderer is rebuilt; each keeps what its callers set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
        /// <summary>
        /// Adds the force straight to the velocity, as an impulse on a mass of 1; Unity's default
        /// ForceMode2D.Force scales it by mass and the physics step.
        /// </summary>
        public void AddForce(Vector2 force) { velocity += force; }
    }

    public sealed class ConstantForce2D : Behaviour
    {
        public Vector2 relativeForce;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float worldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
    }

    public sealed class Collision2D
    {
        public Collision2D(Collider2D other) { collider = other; }
        public Collider2D collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public sealed class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public sealed class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    // Plays nothing; keeps what it was asked to play while it was enabled.
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public AudioClip lastPlayed { get; private set; }
        internal override void Reset() { isPlaying = false; lastPlayed = null; }
        public void Play() { if (enabled) { isPlaying = true; lastPlayed = clip; } }
        public void Stop() { if (enabled) isPlaying = false; }
        public void PlayOneShot(AudioClip c) { if (enabled) lastPlayed = c; }
    }

    public sealed class Animation : Behaviour
    {
        public string lastCrossFade { get; private set; }
        public void CrossFade(string animation) { lastCrossFade = animation; }
    }

    public sealed class Animator : Behaviour
    {
        public string lastTrigger { get; private set; }
        public void SetTrigger(string name) { lastTrigger = name; }
    }

    public sealed class ParticleSystem : Component
    {
        public bool loop = true, playOnAwake = true;
        public float duration = 5f;
        bool playing;
        double started;
        internal override void Reset() { playing = false; }

        public bool isPlaying { get { return playing && (loop || Time.timeAsDouble - started < duration); } }
        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem p in Systems(withChildren)) { p.playing = true; p.started = Time.timeAsDouble; }
        }
        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem p in Systems(withChildren)) p.playing = false;
        }
        public bool IsAlive(bool withChildren = true) { return Systems(withChildren).Any(p => p.isPlaying); }

        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            return withChildren ? transform.Hierarchy().Select(t => t.GetComponent<ParticleSystem>()).Where(p => p != null) : new[] { this };
        }
    }

    public sealed class Camera : Behaviour
    {
        public RenderTexture targetTexture;
        public static Camera main { get { return Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); } }
        // Draws nothing: there is no renderer.
        public void Render() { }
    }

    public sealed class RenderTexture : Object
    {
        public static RenderTexture active;
        public readonly int width, height;
        internal readonly byte[] pixels;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; pixels = new byte[width * height * 4]; }
    }

    public sealed class Texture2D : Object
    {
        public readonly int width, height;
        readonly byte[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new byte[width * height * 4]; }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture rt = RenderTexture.active;
            // With no active RenderTexture this copies nothing, whereas Unity reads from the
            // screen.
            if (rt == null) return;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                {
                    int sx = (int)source.x + x, sy = (int)source.y + y, dx = destX + x, dy = destY + y;
                    if (sx < rt.width && sy < rt.height && dx < width && dy < height)
                        Array.Copy(rt.pixels, (sy * rt.width + sx) * 4, pixels, (dy * width + dx) * 4, 4);
                }
        }

        /// <summary>
        /// Does nothing, since the pixels live only in this array; in Unity, Apply uploads them to
        /// the GPU.
        /// </summary>
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            using (MemoryStream s = new MemoryStream())
            {
                new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlueAlpha, s);
                return s.ToArray();
            }
        }
    }
}
