// Stand-in for Unity's built-in components and assets (colliders, renderers, Animator, audio,
// Camera, CanvasGroup): the members the game's scripts use, with sizes set by the scene.
using System.Collections.Generic;

namespace UnityEngine
{
    // The box a collider or renderer covers: its position ± size × |scale| / 2.
    static class Box
    {
        public static Bounds Of(Transform t, Vector2 size)
        {
            Vector3 s = t.lossyScale;
            return new Bounds(t.position, new Vector3(size.x * System.Math.Abs(s.x), size.y * System.Math.Abs(s.y), 0));
        }
    }

    public class Collider2D : Component
    {
        // Off, a collider touches nothing; an attack animation turns a weapon's on.
        public bool enabled = true;
        public Vector2 size = new Vector2(1, 1);
        public Bounds bounds { get { return Box.Of(transform, size); } }
    }

    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class CapsuleCollider2D : Collider2D { }

    public class Renderer : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public Bounds bounds { get { return Box.Of(transform, size); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
        public bool flipX;
    }

    // Records the triggers it is given; no animation plays.
    public class Animator : Component
    {
        [System.NonSerialized]
        public List<string> triggers = new List<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    // An orthographic camera; main is the active one tagged MainCamera.
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9f;

        public static Camera main
        {
            get
            {
                foreach (var go in Host.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (position.y - 0.5f) * 2 * orthographicSize, position.z);
        }
    }
}
