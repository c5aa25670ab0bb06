// Stand-in for the Unity engine: the built-in components, ray casts, UI, event system and navigation.
// They hold what is set on them; rendering, sound and physics are not simulated beyond what the
// scripts need. Not Unity's code; written from what the game's scripts call.
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 Size { get { return Vector3.one; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 Size { get { return size; } }
    }

    public class CapsuleCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>A force applied over one physics step of 0.02 s to a body of mass 1.</summary>
        public void AddForce(Vector3 force) { velocity += force * 0.02f; }
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (Renderer)base.CloneFor(owner);
            copy.material = new Material { name = material.name, mainTexture = material.mainTexture };
            return copy;
        }
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        public float startWidth, endWidth;
        Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (LineRenderer)base.CloneFor(owner);
            copy.positions = (Vector3[])positions.Clone();
            return copy;
        }
    }

    public class ParticleSystem : Component
    {
        /// <summary>How many particles have been emitted.</summary>
        public int particleCount;

        public void Emit(int count) { particleCount += count; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    /// <summary>A screen element placed at its viewport position, offset and sized by pixelInset.</summary>
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 p = transform.position;
            var area = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            return area.Contains(screenPosition);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled collider on the ray, on any layer but 2 (Ignore Raycast). A box collider
        /// is its size in its object's space; other colliders are a unit box, so their object's scale.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!go.inScene || !go.activeInHierarchy || go.layer == 2) continue;
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    if (!c.enabled || !Hit(c, ray, out float t, out Vector3 normal)) continue;
                    if (found && t >= hitInfo.distance) continue;
                    found = true;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * t, normal = normal, distance = t, collider = c };
                }
            }
            return found;
        }

        static bool Hit(Collider c, Ray ray, out float hit, out Vector3 normal)
        {
            Transform tr = c.transform;
            Vector3 o = tr.InverseTransformPoint(ray.origin);
            Vector3 d = tr.InverseTransformPoint(ray.origin + ray.direction) - o;
            Vector3 half = c.Size / 2;
            float near = 0, far = float.MaxValue;
            int axis = -1;
            float[] oa = { o.x, o.y, o.z }, da = { d.x, d.y, d.z }, ha = { half.x, half.y, half.z };
            for (int i = 0; i < 3; i++)
            {
                if (System.Math.Abs(da[i]) < 1e-9f)
                {
                    if (oa[i] < -ha[i] || oa[i] > ha[i]) { hit = 0; normal = Vector3.zero; return false; }
                    continue;
                }
                float t1 = (-ha[i] - oa[i]) / da[i], t2 = (ha[i] - oa[i]) / da[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                if (t1 > near) { near = t1; axis = i; }
                if (t2 < far) far = t2;
                if (near > far) { hit = 0; normal = Vector3.zero; return false; }
            }
            hit = near;
            var local = new float[3];
            if (axis >= 0) local[axis] = da[axis] > 0 ? -1 : 1;
            normal = (tr.rotation * new Vector3(local[0], local[1], local[2])).normalized;
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}

namespace UnityEngine.AI
{
    /// <summary>While enabled, walks its object straight toward the destination at its speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? target;

        public Vector3 destination { get { return target ?? transform.position; } set { target = value; } }

        internal override void EngineUpdate()
        {
            if (target == null) return;
            Vector3 toGo = target.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = toGo.magnitude <= step ? target.Value : transform.position + toGo.normalized * step;
        }
    }
}
