// Stand-in for Unity's 2D physics: boxes centred on their objects, contact messages when two
// start to overlap (one of them with a Rigidbody2D), and point raycasts. Bodies are not moved.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Rigidbody2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider, otherCollider;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.Add(Key(collider1, collider2));

        // A zero-length ray: every collider that holds the point.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            // The direction argument is ignored in this stub, whereas Unity casts the ray along
            // it.
            return Boxes().Where(b => Math.Abs(b.transform.position.x - origin.x) <= b.size.x / 2 && Math.Abs(b.transform.position.y - origin.y) <= b.size.y / 2)
                .Select(b => new RaycastHit2D { collider = b }).ToArray();
        }

        internal static void Reset()
        {
            ignored.Clear();
            touching.Clear();
        }

        internal static void Simulate()
        {
            BoxCollider2D[] boxes = Boxes();
            var now = new HashSet<(int, int)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    // Overlap here uses only position and size. Unity also applies the collider's
                    // offset and the transform's rotation and scale. Only OnCollisionEnter2D is
                    // ever sent, whereas Unity also sends OnCollisionStay2D and OnCollisionExit2D.
                    if (Math.Abs(d.x) >= (a.size.x + b.size.x) / 2 || Math.Abs(d.y) >= (a.size.y + b.size.y) / 2
                        || a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null || ignored.Contains(Key(a, b)))
                        continue;
                    now.Add(Key(a, b));
                    if (touching.Contains(Key(a, b))) continue;
                    EngineHost.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject, collider = b, otherCollider = a });
                    EngineHost.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, collider = a, otherCollider = b });
                }
            touching = now;
        }

        static BoxCollider2D[] Boxes() => EngineHost.SceneObjects.SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(b => b.enabled).ToArray();
        static (int, int) Key(Collider2D a, Collider2D b) => (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
    }
}
