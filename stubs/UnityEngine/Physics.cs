// Stand-in for the Unity engine's physics, plain: colliders as world axis-aligned boxes, a CharacterController that
// lands on solid boxes and is stopped by walls, and trigger enter / exit messages (no renderer or sound here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal bool Working
        {
            get { return enabled && !destroyed && gameObject.activeInHierarchy; }
        }

        internal virtual void Bounds(out Vector3 min, out Vector3 max)
        {
            min = max = transform.position;
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 a0, a1, b0, b1;
            Bounds(out a0, out a1);
            other.Bounds(out b0, out b1);
            return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            Transform t = transform;
            Vector3 mid = t.TransformPoint(center);
            Vector3 h = Vector3.Scale(t.lossyScale, size) / 2f;
            Quaternion r = t.rotation;
            Vector3 x = r * new Vector3(h.x, 0f, 0f);
            Vector3 y = r * new Vector3(0f, h.y, 0f);
            Vector3 z = r * new Vector3(0f, 0f, h.z);
            Vector3 e = new Vector3(
                Math.Abs(x.x) + Math.Abs(y.x) + Math.Abs(z.x),
                Math.Abs(x.y) + Math.Abs(y.y) + Math.Abs(z.y),
                Math.Abs(x.z) + Math.Abs(y.z) + Math.Abs(z.z));
            min = mid - e;
            max = mid + e;
        }
    }

    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    public class ControllerColliderHit
    {
        public CharacterController controller { get; internal set; }
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class CharacterController : Collider
    {
        const float StepOffset = 0.3f;
        public Vector3 center;
        public float height = 2f;
        public float radius = 0.5f;
        public bool isGrounded { get; private set; }

        // The capsule as a box: radius round, height tall (at least 2 x radius), about the rotated center.
        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 mid = transform.position + transform.rotation * center;
            Vector3 e = new Vector3(radius, Math.Max(height / 2f, radius), radius);
            min = mid - e;
            max = mid + e;
        }

        // Sideways first: the part of a step into a solid box (not one it was already in) whose top is more than 0.3 above the foot is
        // undone, and each distinct box that blocked a step is sent as OnControllerColliderHit, in the order met. Then up or down:
        // a downward move stops on the top of a solid box (isGrounded).
        public CollisionFlags Move(Vector3 motion)
        {
            if (!Working)
            {
                return CollisionFlags.None;
            }
            List<BoxCollider> solids = new List<BoxCollider>();
            foreach (Component c in Engine.components)
            {
                BoxCollider box = c as BoxCollider;
                if (box != null && !box.isTrigger && box.Working && !IsMine(box))
                {
                    solids.Add(box);
                }
            }
            CollisionFlags flags = CollisionFlags.None;
            Vector3 start = transform.position;
            List<BoxCollider> inside = solids.FindAll(Overlaps);
            Vector3 min, max, sMin, sMax;
            List<BoxCollider> walls = new List<BoxCollider>();
            // A blocked step keeps its free part, so the controller slides along what it meets: the whole step,
            // else x alone, else z alone, else none (the start is never blocked).
            foreach (Vector3 step in new[] { new Vector3(motion.x, 0f, motion.z), new Vector3(motion.x, 0f, 0f), new Vector3(0f, 0f, motion.z), Vector3.zero })
            {
                transform.position = start + step;
                Bounds(out min, out max);
                BoxCollider hit = solids.Find(s => Overlaps(s) && !inside.Contains(s) && Top(s) - min.y > StepOffset);
                if (hit == null)
                {
                    break;
                }
                if (!walls.Contains(hit))
                {
                    walls.Add(hit);
                }
                flags |= CollisionFlags.Sides;
            }
            Bounds(out min, out max);
            float dy = motion.y;
            isGrounded = false;
            if (dy <= 0f)
            {
                float top = float.NegativeInfinity;
                foreach (BoxCollider s in solids)
                {
                    s.Bounds(out sMin, out sMax);
                    if (min.x < sMax.x && sMin.x < max.x && min.z < sMax.z && sMin.z < max.z
                        && sMax.y <= min.y + StepOffset && sMax.y >= min.y + dy && sMax.y > top)
                    {
                        top = sMax.y;
                    }
                }
                if (top > float.NegativeInfinity)
                {
                    dy = top - min.y;
                    isGrounded = true;
                    flags |= CollisionFlags.Below;
                }
            }
            transform.position += new Vector3(0f, dy, 0f);
            foreach (BoxCollider wall in walls)
            {
                Engine.Send(gameObject, "OnControllerColliderHit", true, new ControllerColliderHit { controller = this, collider = wall });
            }
            return flags;
        }

        static float Top(BoxCollider s)
        {
            Vector3 sMin, sMax;
            s.Bounds(out sMin, out sMax);
            return sMax.y;
        }

        bool IsMine(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                if (t == transform)
                {
                    return true;
                }
            }
            return false;
        }

        // The pairs that touched last frame, each with the controller it came through.
        static Dictionary<(Collider, Collider), CharacterController> touching = new Dictionary<(Collider, Collider), CharacterController>();

        internal static void ResetTriggers()
        {
            touching.Clear();
        }

        // Each frame: the colliders of an object with an enabled CharacterController (its own and its children's)
        // against every other enabled collider, either one a trigger. OnTriggerEnter / OnTriggerExit(Collider other)
        // go to the scripts of both colliders' objects. A pair that ends because a collider or the controller is
        // gone or disabled sends no exit.
        internal static void CheckTriggers()
        {
            List<Collider> all = new List<Collider>();
            foreach (Component c in Engine.components)
            {
                if (c is Collider && ((Collider)c).Working)
                {
                    all.Add((Collider)c);
                }
            }
            Dictionary<(Collider, Collider), CharacterController> now = new Dictionary<(Collider, Collider), CharacterController>();
            foreach (Collider c in all)
            {
                CharacterController cc = c as CharacterController;
                if (cc == null)
                {
                    continue;
                }
                foreach (Collider a in all.FindAll(cc.IsMine))
                {
                    foreach (Collider b in all)
                    {
                        if ((a.isTrigger || b.isTrigger) && !cc.IsMine(b) && a.Overlaps(b))
                        {
                            now[(a, b)] = cc;
                        }
                    }
                }
            }
            Dictionary<(Collider, Collider), CharacterController> before = touching;
            touching = now;
            foreach ((Collider a, Collider b) in now.Keys)
            {
                if (!before.ContainsKey((a, b)))
                {
                    Engine.Send(a.gameObject, "OnTriggerEnter", true, b);
                    Engine.Send(b.gameObject, "OnTriggerEnter", true, a);
                }
            }
            foreach (KeyValuePair<(Collider, Collider), CharacterController> pair in before)
            {
                (Collider a, Collider b) = pair.Key;
                if (!now.ContainsKey(pair.Key) && a.Working && b.Working && pair.Value.Working)
                {
                    Engine.Send(a.gameObject, "OnTriggerExit", true, b);
                    Engine.Send(b.gameObject, "OnTriggerExit", true, a);
                }
            }
        }
    }
}
