// Stand-in for the Unity engine's Object: names, "destroyed equals null", Destroy, Instantiate, DontDestroyOnLoad,
// FindObjectOfType; and the one static world that holds every object (no renderer or sound here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Objects live in Engine's shared lists in creation order, and Destroy, Instantiate,
    /// FindObjectOfType and the lifecycle messages, which are called by reflection, all work
    /// through those lists. The rest follows Unity except where noted below.
    /// </summary>
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        // A destroyed object compares equal to null and tests false, as in Unity.
        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a;
            bool bNull = !b;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            // This compares references only. In Unity a destroyed object's Equals(null) is true,
            // as with ==, but here it is false.
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        // Carried out at the end of the frame, as in Unity.
        public static void Destroy(Object obj)
        {
            if (obj && !Engine.toDestroy.Contains(obj))
            {
                Engine.toDestroy.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // A child marks its whole root as kept here, whereas Unity warns that
            // DontDestroyOnLoad only works for root objects.
            go.transform.root.gameObject.keep = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (type.IsInstanceOfType(go) && go.activeInHierarchy)
                {
                    return go;
                }
            }
            foreach (Component c in Engine.components)
            {
                if (type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy)
                {
                    return c;
                }
            }
            return null;
        }

        // Copies the GameObject (of a Component, the Component's GameObject) with its children and components;
        // fields, arrays and Lists that point into the original's hierarchy point into the copy's.
        public static Object Instantiate(Object original)
        {
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            List<GameObject> olds = new List<GameObject>();
            root.Collect(olds);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            foreach (GameObject old in olds)
            {
                GameObject go = (GameObject)old.Copy();
                go.components = new List<Component>();
                go.keep = false;
                map[old] = go;
                Engine.objects.Add(go);
                foreach (Component c in old.components)
                {
                    // MemberwiseClone copies every field, private and non-serialized ones too, and
                    // no constructor or field initializer runs for the copy. Unity's Instantiate
                    // copies serialized fields only.
                    Component copy = (Component)c.Copy();
                    copy.gameObject = go;
                    copy.awoken = false;
                    copy.live = false;
                    copy.started = false;
                    go.components.Add(copy);
                    Engine.components.Add(copy);
                    map[c] = copy;
                }
                go.transform = (Transform)map[old.transform];
            }
            foreach (GameObject old in olds)
            {
                Transform t = ((GameObject)map[old]).transform;
                t.children = new List<Transform>();
                foreach (Transform child in old.transform.children)
                {
                    t.children.Add((Transform)map[child]);
                }
                t.parentTransform = old == root ? null : (Transform)map[old.transform.parent];
            }
            GameObject rootCopy = (GameObject)map[root];
            rootCopy.name = root.name + "(Clone)";
            rootCopy.transform.localPosition = root.transform.position;
            rootCopy.transform.localRotation = root.transform.rotation;
            foreach (Object copy in map.Values)
            {
                if (copy is Component && !(copy is Transform))
                {
                    Remap(copy, map);
                }
            }
            Engine.Sync(rootCopy);
            return map[original];
        }

        static void Remap(Object copy, Dictionary<Object, Object> map)
        {
            for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(copy);
                    if (value is Object || value is Array || value is IList && f.FieldType.IsGenericType)
                    {
                        f.SetValue(copy, Remapped(value, map));
                    }
                }
            }
        }

        static object Remapped(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if ((object)o != null)
            {
                Object to;
                return map.TryGetValue(o, out to) ? to : o;
            }
            IList list = value as IList;
            IList copy = value is Array ? (IList)((Array)value).Clone() : (IList)Activator.CreateInstance(value.GetType());
            for (int i = 0; i < list.Count; i++)
            {
                object item = list[i] is Object ? Remapped(list[i], map) : list[i];
                if (value is Array)
                {
                    copy[i] = item;
                }
                else
                {
                    copy.Add(item);
                }
            }
            return copy;
        }
    }

    // The one world of the stand-in engine: every live object and component in creation order, coroutines,
    // the objects to destroy at the end of the frame; and the lifecycle calls made by reflection.
    internal static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<Object> toDestroy = new List<Object>();
        internal static List<Routine> routines = new List<Routine>();
        internal static int building;
        internal static int frame;
        static Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        // Every MonoBehaviour in creation order.
        internal static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in components)
            {
                if (c is MonoBehaviour)
                {
                    list.Add((MonoBehaviour)c);
                }
            }
            return list;
        }

        static MethodInfo Method(Type type, string name, bool withArg)
        {
            Dictionary<string, MethodInfo> byName;
            if (!methods.TryGetValue(type, out byName))
            {
                methods[type] = byName = new Dictionary<string, MethodInfo>();
            }
            string key = name + (withArg ? "/1" : "/0");
            MethodInfo found;
            if (!byName.TryGetValue(key, out found))
            {
                MethodInfo other = null;
                for (Type t = type; t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        int count = m.GetParameters().Length;
                        if (m.Name == name && count == (withArg ? 1 : 0))
                        {
                            found = m;
                            break;
                        }
                        if (m.Name == name && count <= 1 && other == null)
                        {
                            other = m;
                        }
                    }
                }
                byName[key] = found = found ?? other;
            }
            return found;
        }

        // Calls the method if the behaviour's class declares it (any visibility), with or without the argument;
        // an IEnumerator it returns runs as a coroutine. Exceptions are logged, as Unity does.
        internal static bool Call(MonoBehaviour b, string name, bool withArg = false, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), name, withArg);
            if (m == null)
            {
                return false;
            }
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new object[] { withArg ? arg : ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null };
                IEnumerator routine = m.Invoke(b, args) as IEnumerator;
                if (routine != null)
                {
                    b.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        internal static void Send(GameObject go, string name, bool withArg, object arg)
        {
            // As in Unity, inactive objects get no messages.
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour && !c.destroyed)
                {
                    Call((MonoBehaviour)c, name, withArg, arg);
                }
            }
        }

        // Brings the behaviours of go and its children up to date with their active and enabled state:
        // Awake once active, OnEnable / OnDisable as they go live or not; deactivation stops coroutines.
        // Nothing runs while a scene is being built.
        internal static void Sync(GameObject go)
        {
            if (building > 0)
            {
                return;
            }
            List<GameObject> list = new List<GameObject>();
            go.Collect(list);
            foreach (GameObject o in list)
            {
                SyncOne(o);
            }
        }

        internal static void SyncOne(GameObject go)
        {
            if (building > 0)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null)
                {
                    continue;
                }
                bool active = go.activeInHierarchy;
                if (active && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                bool live = go.activeInHierarchy && b.enabled && !b.destroyed;
                if (live != b.live)
                {
                    b.live = live;
                    Call(b, live ? "OnEnable" : "OnDisable");
                }
                if (!go.activeInHierarchy)
                {
                    b.StopAllCoroutines();
                }
            }
        }

        // Destroys now: OnDisable for the live behaviours, coroutines stopped, the object out of the world.
        internal static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<GameObject> list = new List<GameObject>();
                go.Collect(list);
                foreach (GameObject o in list)
                {
                    foreach (Component c in o.components.ToArray())
                    {
                        Drop(c);
                    }
                    o.destroyed = true;
                    objects.Remove(o);
                }
                if (go.transform.parentTransform != null)
                {
                    go.transform.parentTransform.children.Remove(go.transform);
                }
                return;
            }
            Component component = obj as Component;
            if (component == null)
            {
                // An asset such as a texture: only marked destroyed.
                obj.destroyed = true;
            }
            else if (!(component is Transform))
            {
                // Only components other than a Transform reach this point. Destroying a Transform
                // does nothing in this stub, while Unity logs an error that a Transform can't be
                // destroyed.
                Drop(component);
                component.gameObject.components.Remove(component);
            }
        }

        /// <summary>
        /// Destroying calls no OnDestroy in this stub, while Unity calls OnDestroy on the scripts
        /// of a destroyed object after OnDisable.
        /// </summary>
        static void Drop(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                if (b.live)
                {
                    b.live = false;
                    Call(b, "OnDisable");
                }
                b.StopAllCoroutines();
            }
            c.destroyed = true;
            components.Remove(c);
        }

        internal static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
        }
    }
}
