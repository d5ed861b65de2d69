// Stand-ins for Unity's 2D physics (Unity is on no registry). There is no simulation: bodies
// keep their velocity, colliders their settings, and the host reports contacts.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class PolygonCollider2D : Collider2D
    {
        readonly List<Vector2[]> _paths = new List<Vector2[]>();

        public Vector2[] GetPath(int index)
        {
            return _paths[index];
        }

        public void SetPath(int index, Vector2[] points)
        {
            while (_paths.Count <= index)
            {
                _paths.Add(new Vector2[0]);
            }
            _paths[index] = points;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        /// <summary>
        /// A force acts for one physics step: it changes the velocity only.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            velocity += force * Time.fixedDeltaTime;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Finds the first enabled collider on an active object of a layer in the mask whose
        /// position lies within the radius of the origin.
        /// </summary>
        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
        {
            foreach (GameObject go in Engine.Objects.ToArray())
            {
                Collider2D collider = go.GetComponent<Collider2D>();
                if (go.activeInHierarchy && collider != null && collider.enabled && (layerMask & (1 << go.layer)) != 0
                    && Vector2.Distance(origin, go.transform.position) <= radius)
                {
                    return new RaycastHit2D { collider = collider };
                }
            }
            return new RaycastHit2D();
        }
    }
}
