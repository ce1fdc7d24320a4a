// Stand-in for the Unity engine (Unity can't be had here): the components the scripts use. Nothing is drawn and no
// sound is made: renderers, text and particles keep their values, and AudioSource.Play prints the clip's name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object { public Color color = Color.white; }

    public class Renderer : Component
    {
        internal bool isEnabled = true;
        internal Material mat = new Material();
        public bool enabled { get => isEnabled; set => isEnabled = value; }
        public Material material => mat;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }
    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }
    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }
    public class TrailRenderer : Renderer { public float time { get; set; } = 5f; }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1f;
        public float volume { get; set; } = 1f;
        internal bool playing;
        public void Play() { playing = true; Engine.Event("sound " + (clip ? clip.name : "(none)")); }
        public void Stop() => playing = false;
    }

    public class ParticleSystem : Component
    {
        internal float duration = 1f, elapsed;
        internal bool loop, playing;
        public bool isPlaying => playing;
        public bool isStopped => !playing;
        public void Play() { playing = true; elapsed = 0f; }
        public void Stop() => playing = false;
        public void Simulate(float t, bool withChildren, bool restart) { if (restart) elapsed = 0f; Advance(t); }
        internal void Advance(float t)
        {
            if (!playing) return;
            elapsed += t;
            if (!loop && elapsed >= duration) playing = false;
        }
    }

    public class Rigidbody : Component
    {
        internal Vector3 velocity;
        /// <summary>
        /// Velocity grows by force times 0.02, as Unity's default force mode does in one 0.02 s
        /// physics step for a mass of 1; mass is never read here.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force * 0.02f;
    }

    public class Collider : Component { internal bool isEnabled = true; }
    public class SphereCollider : Collider { public float radius { get; set; } = 0.5f; }
    public class BoxCollider : Collider { internal Vector3 size = new Vector3(1, 1, 1); }

    public class Collider2D : Behaviour { internal float width = 1f, height = 1f; }
    public struct RaycastHit2D
    {
        internal Collider2D hit;
        public Collider2D collider => hit;
        public Transform transform => hit ? hit.transform : null;
    }
    public static class Physics2D
    {
        // A ray with no direction: the active 2D collider under the point (the last created wins, as the topmost).
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Collider2D found = null;
            foreach (var go in Engine.objects)
            {
                if (!go.activeInHierarchy) continue;
                var c = go.GetComponent<Collider2D>();
                if (c == null || !c.enabled) continue;
                var p = go.tf.position; var s = go.tf.lossyScale;
                // The box ignores rotation, distance and the layer mask here, unlike Unity, which
                // turns the collider with its transform and filters hits by both.
                if (Math.Abs(origin.x - p.x) <= c.width * Math.Abs(s.x) / 2 && Math.Abs(origin.y - p.y) <= c.height * Math.Abs(s.y) / 2) found = c;
            }
            return new RaycastHit2D { hit = found };
        }
    }

    public class Camera : Behaviour
    {
        internal float orthographicSize = 3.4f;
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.objects)
                    if (go.tagName == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
        float Aspect => (float)Screen.width / Screen.height;
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var p = transform.position;
            // The camera is taken as orthographic and unrotated, with z simply added to its own z;
            // Unity applies the camera's rotation and projection.
            return new Vector3(p.x + (v.x - 0.5f) * 2f * orthographicSize * Aspect, p.y + (v.y - 0.5f) * 2f * orthographicSize, p.z + v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 v) => ViewportToWorldPoint(new Vector3(v.x / Screen.width, v.y / Screen.height, v.z));
        internal Vector3 WorldToScreenPoint(Vector3 w)
        {
            var p = transform.position;
            return new Vector3(((w.x - p.x) / (2f * orthographicSize * Aspect) + 0.5f) * Screen.width, ((w.y - p.y) / (2f * orthographicSize) + 0.5f) * Screen.height, w.z - p.z);
        }
    }

    /// <summary>
    /// A fixed size here, unlike Unity, which reports the real window's size.
    /// </summary>
    internal static class Screen { internal static int width = 1280, height = 720; }
}
