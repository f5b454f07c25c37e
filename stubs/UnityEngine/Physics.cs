// Stand-in for the Unity engine (not the engine itself): box colliders and the overlap query.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>A box of size around its transform's position plus center; rotation and scale are not applied.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3 Center => transform.position + center;

        internal bool Meets(Vector3 otherCenter, Vector3 halfExtents)
        {
            Vector3 reach = size / 2 + halfExtents, gap = Center - otherCenter;
            return Math.Abs(gap.x) <= reach.x && Math.Abs(gap.y) <= reach.y && Math.Abs(gap.z) <= reach.z;
        }
    }

    public static class Physics
    {
        /// <summary>The colliders on active objects whose box meets the box of those half extents.</summary>
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents)
        {
            return Object.FindObjectsOfType<BoxCollider>().Where(c => c.Meets(center, halfExtents)).ToArray<Collider>();
        }
    }
}
