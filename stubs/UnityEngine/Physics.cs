// Stand-in for the Unity engine: ray casts against each enabled collider's box (the object's position and
// scale, axis-aligned); nothing is simulated.
using System;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct LayerMask
    {
        public int value { get; set; }
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = distance;
            bool found = false;
            foreach (var go in Engine.SceneObjects())
            {
                if (!go.activeSelf || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (var c in go.GetComponents<Collider>())
                {
                    if (!c.enabled) continue;
                    Vector3 size = c is BoxCollider b ? b.size : Vector3.one;
                    Vector3 half = Vector3.Scale(size, go.transform.lossyScale) * 0.5f;
                    float t;
                    if (HitBox(ray, go.transform.position, half, out t) && t <= best)
                    {
                        best = t; found = true;
                        hitInfo = new RaycastHit { point = ray.GetPoint(t), distance = t, collider = c };
                    }
                }
            }
            return found;
        }

        static bool HitBox(Ray ray, Vector3 center, Vector3 half, out float hit)
        {
            float near = 0f, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] c = { center.x, center.y, center.z }, h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
            hit = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < c[i] - h[i] || o[i] > c[i] + h[i]) return false;
                    continue;
                }
                float t1 = (c[i] - h[i] - o[i]) / d[i], t2 = (c[i] + h[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            hit = near;
            return true;
        }
    }
}
