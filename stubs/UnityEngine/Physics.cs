// Stands in for UnityEngine.Physics ray casts and colliders.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        // -1: no hit (nor from inside, as in Unity)
        internal virtual float Hit(Ray ray) { return -1f; }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        internal override float Hit(Ray ray)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            return Physics.RaySphere(ray, transform.TransformPoint(center), r);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override float Hit(Ray ray)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float lo = center[i] - size[i] * 0.5f, hi = center[i] + size[i] * 0.5f;
                if (Math.Abs(d[i]) < 1E-12f) { if (o[i] < lo || o[i] > hi) return -1f; continue; }
                float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
            }
            return tMax < tMin || tMin < 0f ? -1f : tMin;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;
        public int direction = 1;   // 0 x, 1 y, 2 z
        internal override float Hit(Ray ray)
        {
            Vector3 s = transform.lossyScale, axis = Vector3.zero;
            axis[direction] = 1f;
            float sa = Math.Abs(s[direction]), so = 0f;
            for (int i = 0; i < 3; i++) if (i != direction) so = Math.Max(so, Math.Abs(s[i]));
            float r = radius * so, half = Math.Max(height * sa * 0.5f - r, 0f);
            Vector3 c = transform.TransformPoint(center), ax = transform.rotation * axis;
            Vector3 a = c - ax * half, b = c + ax * half;
            Vector3 ab = b - a, ao = ray.origin - a;
            float abab = Vector3.Dot(ab, ab);
            float k = abab > 0f ? Mathf.Clamp01(Vector3.Dot(ao, ab) / abab) : 0f;
            if ((ray.origin - (a + ab * k)).sqrMagnitude <= r * r) return -1f;
            float best = -1f;
            foreach (Vector3 p in new[] { a, b }) best = Physics.Closer(best, Physics.RaySphere(ray, p, r));
            if (abab > 0f)
            {
                Vector3 dp = ray.direction - ab * (Vector3.Dot(ray.direction, ab) / abab);
                Vector3 op = ao - ab * (Vector3.Dot(ao, ab) / abab);
                float qa = Vector3.Dot(dp, dp), qb = 2f * Vector3.Dot(dp, op), qc = Vector3.Dot(op, op) - r * r;
                float disc = qb * qb - 4f * qa * qc;
                if (qa > 1E-12f && disc >= 0f)
                {
                    float sq = (float)Math.Sqrt(disc);
                    foreach (float t in new[] { (-qb - sq) / (2f * qa), (-qb + sq) / (2f * qa) })
                    {
                        float along = Vector3.Dot(ao + ray.direction * t, ab) / abab;
                        if (t >= 0f && along >= 0f && along <= 1f) { best = Physics.Closer(best, t); break; }
                    }
                }
            }
            return best;
        }
    }

    public struct RaycastHit
    {
        internal Collider hitCollider;
        public Vector3 point { get; set; }
        public Transform transform { get { return hitCollider == null ? null : hitCollider.transform; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Ray ray = new Ray(origin, direction);
            float best = -1f;
            // Every listed collider is tested, triggers included, as with Unity's default query
            // settings. The hit carries only point and transform, not Unity's normal, distance or
            // collider.
            foreach (Object o in Engine.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = c.Hit(ray);
                if (t >= 0f && t <= maxDistance && (best < 0f || t < best)) { best = t; hitInfo.hitCollider = c; }
            }
            if (best < 0f) return false;
            hitInfo.point = ray.GetPoint(best);
            return true;
        }

        internal static float RaySphere(Ray ray, Vector3 c, float r)
        {
            Vector3 oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction), q = Vector3.Dot(oc, oc) - r * r;
            if (q <= 0f) return -1f;
            float disc = b * b - q;
            if (disc < 0f || b > 0f) return -1f;
            return -b - (float)Math.Sqrt(disc);
        }

        internal static float Closer(float best, float t) { return t >= 0f && (best < 0f || t < best) ? t : best; }
    }
}
