// Stand-in for the Unity engine's built-in components: camera, colliders and raycasts, rigidbody,
// renderers and sprites, audio, particles, animator and line renderer. Each holds its state and
// does the plainest thing the scripts rely on; nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An orthographic camera; the main one is the camera tagged MainCamera.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5, nearClipPlane = 0.3f;
        public static Camera main => Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize * 2 / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.forward);
    }

    public class FlareLayer : Behaviour { }
    public class GUILayer : Behaviour { }

    public class Collider : Component
    {
        public Bounds bounds => Host.BoundsOf(this).Value;
    }
    public class BoxCollider : Collider { }
    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>Hits the nearest 3D collider along the camera's view through the ray's origin.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            Collider c = Colliders<Collider>(ray.origin).Where(c => c.transform.position.z - ray.origin.z <= maxDistance).FirstOrDefault();
            hit = new RaycastHit { collider = c, point = ray.origin };
            return c != null;
        }

        internal static IEnumerable<T> Colliders<T>(Vector3 p) where T : Component =>
            Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>())
                .Where(c => Host.BoundsOf(c)?.ContainsXY(p) == true).OrderBy(c => c.transform.position.z);
    }

    public static class Physics2D
    {
        /// <summary>Hits the 2D collider that holds the origin.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = Physics.Colliders<Collider2D>(origin).FirstOrDefault(), point = origin };
    }

    /// <summary>Falls under gravity each frame once useGravity is set.</summary>
    public class Rigidbody : Component
    {
        public bool useGravity;
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity += force * 0.02f;

        void Update()
        {
            if (useGravity) velocity.y -= 9.81f * Time.deltaTime;
            transform.position += velocity * Time.deltaTime;
        }
    }

    public class Sprite : Object
    {
        internal Vector3 size;
        public Sprite(string name = "", float width = 1, float height = 1) { this.name = name; size = new Vector3(width, height, 0); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public SpriteMaskInteraction maskInteraction;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = sprite ? sprite.size : Vector3.zero, scale = transform.localScale;
                return new Bounds(transform.position, new Vector3(s.x * scale.x, s.y * scale.y, 0));
            }
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name = "") { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>The clips played once, in order.</summary>
        public List<AudioClip> oneShots = new List<AudioClip>();
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip c) => oneShots.Add(c);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    public struct AnimatorStateInfo { public float normalizedTime; }
    public struct AnimatorClipInfo { public AnimationClip clip; }

    /// <summary>Plays its controller's first clip: normalizedTime advances by speed while enabled.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        public RuntimeAnimatorController runtimeAnimatorController;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        float normalizedTime;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { normalizedTime = normalizedTime };
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layer) =>
            runtimeAnimatorController.animationClips.Take(1).Select(c => new AnimatorClipInfo { clip = c }).ToArray();

        void Update()
        {
            AnimationClip clip = runtimeAnimatorController?.animationClips.FirstOrDefault();
            if (clip) normalizedTime += speed * Time.deltaTime / clip.length;
        }
    }

    public class Animation : Behaviour { }
    public class AnimationEvent { }

    public class LineRenderer : Renderer
    {
        public float startWidth, endWidth;
        Vector3[] positions = new Vector3[2];
        public int positionCount { get => positions.Length; set => System.Array.Resize(ref positions, value); }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }
}
