// Stand-in for the Unity engine: colliders, Rigidbody (marks a body, no simulation) and Physics queries
// (Raycast, SphereCast) against the world-space bounds of enabled colliders on active objects.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        /// <summary>The Rigidbody on this object or the nearest parent holding one.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }

        /// <summary>Bounds around the given local box, through the object's transform.</summary>
        protected Bounds WorldBox(Vector3 center, Vector3 size)
        {
            Bounds b = new Bounds(transform.TransformPoint(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
                b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(corner, size)));
            }
            return b;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        public override Bounds bounds { get { return WorldBox(center, size); } }
    }

    public class Rigidbody : Component { }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>Every layer but Ignore Raycast (2).</summary>
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Cast(ray, 0f, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo) { return Cast(ray, radius, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }

        /// <summary>Nearest enabled collider (triggers included, as by default in Unity) whose bounds, grown by
        /// radius, the ray enters within maxDistance.</summary>
        static bool Cast(Ray ray, float radius, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (GameObject go in EngineHost.objects)
            {
                if (go.destroyed || go.IsAsset || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.components)
                {
                    Collider col = c as Collider;
                    if (col == null || !col.enabled || col.destroyed) continue;
                    Bounds b = col.bounds;
                    b.extents += Vector3.one * radius;
                    float d;
                    if (!b.IntersectRay(ray, out d) || d > maxDistance || d >= best) continue;
                    best = d;
                    hit = new RaycastHit { collider = col };
                }
            }
            return hit.collider != null;
        }
    }
}
