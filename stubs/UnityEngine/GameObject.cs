// Stand-in for the Unity engine's GameObject, Component, Behaviour and MonoBehaviour with coroutines
// (no renderer or sound here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Each GameObject's component list and hierarchy queries work through the shared Engine world,
    /// and coroutines are Routine records resumed each frame according to what they yielded. The
    /// rest follows Unity except where noted below.
    /// </summary>
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool keep;
        bool self = true;
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; internal set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.components.Add(transform);
        }

        public bool activeSelf { get { return self; } }

        public bool activeInHierarchy
        {
            get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            self = value;
            Engine.Sync(this);
        }

        // This object and its children, depth first.
        internal void Collect(List<GameObject> list)
        {
            list.Add(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(list);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        // Of this object and its children; those of inactive objects only when asked.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<GameObject> list = new List<GameObject>();
            Collect(list);
            List<T> found = new List<T>();
            foreach (GameObject go in list)
            {
                if (includeInactive || go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is T)
                        {
                            found.Add((T)(object)c);
                        }
                    }
                }
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Engine.components.Add(c);
            Engine.SyncOne(this);
            return c;
        }

        // To every script on this object that declares the method, any visibility, with or without the argument.
        public void SendMessage(string methodName)
        {
            // Nothing is logged here when no script declares the method, while Unity's default
            // RequireReceiver logs an error that the message had no receiver.
            Engine.Send(this, methodName, false, null);
        }

        public void SendMessage(string methodName, object value)
        {
            Engine.Send(this, methodName, true, value);
        }

        // No receiver is never an error here.
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Engine.Send(this, methodName, false, null);
        }

        // The first active object of that name in creation order; "A/B" is a path down the hierarchy.
        public static GameObject Find(string name)
        {
            string[] path = name.TrimStart('/').Split('/');
            foreach (GameObject go in Engine.objects)
            {
                if (go.activeInHierarchy && go.name == path[path.Length - 1] && OnPath(go.transform.parent, path, path.Length - 2, name.StartsWith("/")))
                {
                    return go;
                }
            }
            return null;
        }

        static bool OnPath(Transform t, string[] path, int i, bool fromRoot)
        {
            if (i < 0)
            {
                return !fromRoot || t == null;
            }
            return t != null && t.name == path[i] && OnPath(t.parent, path, i - 1, fromRoot);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.activeInHierarchy && go.tag == tag)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public static class Resources
    {
        // Every object of the world of that type, active or not.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            // Only GameObjects and Components in the world come back here, while Unity also
            // returns loaded assets, such as textures, materials and prefabs.
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.objects)
            {
                if (go is T)
                {
                    found.Add((T)(Object)go);
                }
            }
            foreach (Component c in Engine.components)
            {
                if (c is T)
                {
                    found.Add((T)(Object)c);
                }
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool live;
        internal bool started;
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public bool active
        {
            get { return gameObject.active; }
            set { gameObject.active = value; }
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                on = value;
                if (this is MonoBehaviour && !destroyed)
                {
                    Engine.SyncOne(gameObject);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the routine up to its first yield now; it goes on in later frames until it ends, it is stopped, or the
        // object is destroyed or deactivated.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Routine r = new Routine { owner = this, body = routine };
            Engine.routines.Add(r);
            r.Step();
            return r.handle;
        }

        public void StopAllCoroutines()
        {
            foreach (Routine r in Engine.routines.ToArray())
            {
                if (r.owner == (object)this)
                {
                    r.Stop();
                }
            }
        }
    }

    public class YieldInstruction
    {
    }

    public class Coroutine : YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    // One running coroutine and what it waits for: the next frame, a time (scaled), or the end of the frame.
    internal class Routine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal Coroutine handle = new Coroutine();
        internal int frame;
        internal double until;
        internal bool endOfFrame;
        internal bool stopped;

        internal void Step()
        {
            bool more;
            try
            {
                more = body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                Stop();
                return;
            }
            frame = Engine.frame;
            // Only WaitForSeconds and WaitForEndOfFrame are told apart here. Any other yielded
            // value, including a Coroutine handle from StartCoroutine, waits just one frame, while
            // in Unity yielding a Coroutine waits until that coroutine has finished.
            WaitForSeconds wait = body.Current as WaitForSeconds;
            until = wait == null ? 0.0 : Time.now + wait.seconds;
            endOfFrame = body.Current is WaitForEndOfFrame;
        }

        internal bool Ready(bool atEndOfFrame)
        {
            if (endOfFrame)
            {
                return !stopped && atEndOfFrame;
            }
            return !stopped && !atEndOfFrame && frame < Engine.frame && Time.now >= until - 1e-6;
        }

        internal void Stop()
        {
            stopped = true;
            Engine.routines.Remove(this);
        }
    }
}
