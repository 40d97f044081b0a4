// Stand-in for UnityEngine's physics: Collider, SphereCollider, BoxCollider, Ray, RaycastHit, Physics (ray casts and trigger callbacks), LayerMask.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        // The collider's world box, as the overlap and ray tests see it.
        internal virtual Bounds WorldBounds() { return new Bounds(transform.position, Vector3.zero); }
        public Bounds bounds { get { return WorldBounds(); } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        /// <summary>
        /// Ray casts and trigger overlaps use the sphere's enclosing box here, so they can touch
        /// corners outside the sphere; Unity tests the sphere itself.
        /// </summary>
        internal override Bounds WorldBounds()
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            return new Bounds(transform.TransformPoint(center), Vector3.one * r * 2f);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        /// <summary>
        /// Rotation is ignored and the box stays axis-aligned, where Unity's box turns with its
        /// transform.
        /// </summary>
        internal override Bounds WorldBounds()
        {
            Vector3 s = Vector3.Scale(transform.lossyScale, size);
            return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Vector3 point { get; internal set; }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static Collider[] Live()
        {
            return EngineHost.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && !c.destroyed).ToArray();
        }

        public static RaycastHit[] RaycastAll(Ray ray)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Live())
            {
                float d = Enter(ray, c.WorldBounds());
                // A ray starting inside a box hits it at distance 0 here; Unity's raycasts ignore
                // colliders that contain the origin.
                if (d >= 0) hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            RaycastHit[] all = RaycastAll(ray);
            hit = all.FirstOrDefault();
            return all.Length > 0;
        }

        // Distance along the ray into the box, -1 when it misses (slab test).
        static float Enter(Ray r, Bounds b)
        {
            float lo = 0f, hi = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float o = r.origin[i], d = r.direction[i], min = b.min[i], max = b.max[i];
                if (Math.Abs(d) < 1e-8f) { if (o < min || o > max) return -1f; continue; }
                float t1 = (min - o) / d, t2 = (max - o) / d;
                lo = Math.Max(lo, Math.Min(t1, t2)); hi = Math.Min(hi, Math.Max(t1, t2));
                if (lo > hi) return -1f;
            }
            return lo;
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            for (int i = 0; i < 3; i++) if (a.min[i] > b.max[i] || b.min[i] > a.max[i]) return false;
            return true;
        }

        // Each frame: OnTriggerEnter/OnTriggerExit(Collider) to both sides of pairs that start/stop overlapping, one of them a trigger.
        internal static void Step()
        {
            Collider[] all = Live();
            var now = new HashSet<(Collider, Collider)>();
            // Any overlapping pair with a trigger counts, and OnTriggerStay is never sent; Unity
            // also needs a Rigidbody on one side.
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && Overlap(all[i].WorldBounds(), all[j].WorldBounds()))
                        now.Add(all[i].GetInstanceID() < all[j].GetInstanceID() ? (all[i], all[j]) : (all[j], all[i]));
            foreach (var p in now.Where(p => !touching.Contains(p)).ToArray()) Tell(p, "OnTriggerEnter");
            foreach (var p in touching.Where(p => !now.Contains(p)).ToArray()) Tell(p, "OnTriggerExit");
            touching.Clear();
            touching.UnionWith(now);
        }
        internal static void Reset() { touching.Clear(); }

        static void Tell((Collider, Collider) p, string message)
        {
            if (p.Item1) p.Item1.gameObject.SendMessage(message, p.Item2, SendMessageOptions.DontRequireReceiver);
            if (p.Item2) p.Item2.gameObject.SendMessage(message, p.Item1, SendMessageOptions.DontRequireReceiver);
        }
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "UII" };
        public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
        public static int GetMask(params string[] layers) { return layers.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | 1 << l); }
    }
}
