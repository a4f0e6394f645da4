// Stand-in for the Unity engine, not the engine itself: the built-in components that the scripts
// use, as plain data; nothing is drawn, played or simulated.
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Rigidbody : Component
    {
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Component
    {
        public int positionCount;
        public void SetVertexCount(int count) { positionCount = count; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class Animator : Behaviour { }
}
