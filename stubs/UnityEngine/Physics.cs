// Stand-in for the Unity engine's physics: box-shaped colliders around object positions, triggers and ray casts.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>The size of the box around the object's position.</summary>
        public Vector3 size = Vector3.one;

        /// <summary>
        /// The box is the size field alone, centred on the position, and ignores rotation, scale
        /// and the collider's kind, so a CapsuleCollider or CharacterController is the same upright
        /// box here; Unity's colliders follow their own shape and their transform.
        /// </summary>
        Vector3 min { get { return transform.position - size / 2; } }
        Vector3 max { get { return transform.position + size / 2; } }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            Vector3 p = position;
            for (int i = 0; i < 3; i++) p[i] = Math.Clamp(p[i], min[i], max[i]);
            return p;
        }

        internal bool Overlaps(Collider other)
        {
            for (int i = 0; i < 3; i++)
                if (min[i] > other.max[i] || other.min[i] > max[i]) return false;
            return true;
        }

        /// <summary>The distance along the ray to where it enters the box; a ray from inside hits nothing.</summary>
        internal bool Raycast(Vector3 origin, Vector3 direction, out float distance)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(direction[i]) < 1e-8f)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near >= 0 && near <= far;
        }
    }

    public class CapsuleCollider : Collider { }

    public class CharacterController : Collider { }

    public struct RaycastHit
    {
        public float distance;
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider on the mask's layers within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            Vector3 d = direction / direction.magnitude;
            foreach (Collider c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                float distance;
                if (c.Raycast(origin, d, out distance) && distance <= maxDistance && (!found || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { distance = distance, transform = c.transform };
                    found = true;
                }
            }
            return found;
        }
    }
}
