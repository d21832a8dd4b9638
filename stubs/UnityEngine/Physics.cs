// Stand-in for the Unity engine, not the engine: 2D colliders, rigidbodies, rays and layers, with the
// members that the game's scripts and the example call. Boxes are axis-aligned, of their size, centred
// on their object; rotation and scale don't turn or stretch them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>Where the ray from origin along the unit direction d meets the box, 0 when it starts
        /// inside; -1 when it misses.</summary>
        internal float Meets(Vector2 origin, Vector2 d)
        {
            Vector2 c = transform.position;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { origin.x, origin.y }, dir = { d.x, d.y }, lo = { c.x - size.x / 2, c.y - size.y / 2 }, hi = { c.x + size.x / 2, c.y + size.y / 2 };
            for (int i = 0; i < 2; i++)
            {
                if (dir[i] == 0)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near > far || far < 0 ? -1 : Math.Max(near, 0);
        }

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector2 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    /// <summary>Its velocity moves its object at each physics step while simulated; there is no gravity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform => collider ? collider.transform : null;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider;
    }

    public static class Physics2D
    {
        /// <summary>The nearest enabled box of an active object on the mask's layers that the ray meets.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Vector2 d = direction * (1 / length);
            var hit = new RaycastHit2D();
            float best = distance;
            foreach (BoxCollider2D box in Engine.Colliders())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                float t = box.Meets(origin, d);
                if (t < 0 || t > best) continue;
                best = t;
                hit.collider = box;
                hit.point = origin + d * t;
            }
            return hit;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct Ray2D { }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>The game has no 3D colliders, so a 3D ray finds nothing.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            return false;
        }
    }

    public static class LayerMask
    {
        static readonly List<string> layers = new List<string> { "Default" };

        public static int NameToLayer(string layerName)
        {
            if (!layers.Contains(layerName)) layers.Add(layerName);
            return layers.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }
}
