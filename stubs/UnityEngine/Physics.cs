// Stand-in for the Unity engine's 2D physics (UnityEngine): colliders, Rigidbody2D, layers and the
// Physics2D queries as real geometry over enabled colliders of active objects. No simulation:
// bodies do not move by themselves and the host delivers contacts with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal Vector3 Center
        {
            // The offset is scaled but not rotated with the transform, unlike Unity, where a
            // rotated collider's offset turns with it.
            get { Vector3 s = transform.lossyScale; return transform.position + new Vector3(offset.x * s.x, offset.y * s.y); }
        }
        public abstract Bounds bounds { get; }
        internal abstract float Enter(Vector2 origin, Vector2 dir);
        internal abstract bool Overlaps(Vector2 center, float radius);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public override Bounds bounds
        {
            // The box stays axis-aligned whatever the rotation, whereas Unity's bounds enclose the
            // rotated shape.
            get { Vector3 s = transform.lossyScale; return new Bounds(Center, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y))); }
        }
        internal override float Enter(Vector2 o, Vector2 d)
        {
            Bounds b = bounds;
            if (b.Contains(o)) return 0;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] origin = { o.x, o.y }, dir = { d.x, d.y }, lo = { b.min.x, b.min.y }, hi = { b.max.x, b.max.y };
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(dir[i]) < 1e-9f) { if (origin[i] < lo[i] || origin[i] > hi[i]) return -1; continue; }
                float t1 = (lo[i] - origin[i]) / dir[i], t2 = (hi[i] - origin[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? near : -1;
        }
        internal override bool Overlaps(Vector2 c, float r)
        {
            Bounds b = bounds;
            float dx = c.x - Mathf.Clamp(c.x, b.min.x, b.max.x), dy = c.y - Mathf.Clamp(c.y, b.min.y, b.max.y);
            return dx * dx + dy * dy <= r * r;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
        public override Bounds bounds { get { float r = WorldRadius; return new Bounds(Center, new Vector3(2 * r, 2 * r)); } }
        internal override float Enter(Vector2 o, Vector2 d)
        {
            Vector2 m = o - (Vector2)Center;
            float r = WorldRadius, b = m.x * d.x + m.y * d.y, c = m.x * m.x + m.y * m.y - r * r;
            if (c <= 0) return 0;
            float disc = b * b - c;
            if (b > 0 || disc < 0) return -1;
            return -b - (float)Math.Sqrt(disc);
        }
        internal override bool Overlaps(Vector2 c, float r) { return ((Vector2)Center - c).magnitude <= WorldRadius + r; }
    }

    public class Collision2D
    {
        /// <summary>The other side of the contact, as the engine hands it to each of the two objects.</summary>
        public Collision2D(Collider2D other) { collider = other; }
        public Collider2D collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        public RigidbodyType2D bodyType;
        public bool isKinematic
        {
            get { return bodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }
        /// <summary>A force acts for one fixed step: velocity += force * step / mass.</summary>
        public void AddForce(Vector2 force) { velocity += force * Time.fixedDeltaTime / mass; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
        public static int NameToLayer(string layerName) { int l; return EngineHost.layers.TryGetValue(layerName, out l) ? l : -1; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = -5;
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        static IEnumerable<Collider2D> Colliders(int mask)
        {
            return EngineHost.LiveObjects().Where(g => g.activeInHierarchy && (mask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            Vector2 dir = direction.normalized;
            RaycastHit2D best = new RaycastHit2D();
            float nearest = float.PositiveInfinity;
            foreach (Collider2D c in Colliders(layerMask))
            {
                float t = c.Enter(origin, dir);
                if (t < 0 || t > distance || t >= nearest) continue;
                nearest = t;
                best = new RaycastHit2D { collider = c, distance = t, point = origin + dir * t };
            }
            return best;
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(start, end - start, (end - start).magnitude, layerMask);
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            return Colliders(layerMask).FirstOrDefault(c => c.Overlaps(point, radius));
        }

        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = DefaultRaycastLayers)
        {
            return Colliders(layerMask).Where(c => c.Overlaps(point, 0)).ToArray();
        }

        /// <summary>
        /// Circles are tested by their square bounds, so an area touching only a bounds corner
        /// counts here, unlike Unity's exact shape test.
        /// </summary>
        public static Collider2D[] OverlapAreaAll(Vector2 a, Vector2 b, int layerMask = DefaultRaycastLayers)
        {
            Bounds area = new Bounds((a + b) * 0.5f, new Vector3(Math.Abs(a.x - b.x), Math.Abs(a.y - b.y)));
            return Colliders(layerMask).Where(c => c.bounds.Intersects(area)).ToArray();
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore) ignored.Add(pair); else ignored.Remove(pair);
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2)
        {
            return ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
        }
    }
}
