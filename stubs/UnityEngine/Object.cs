// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): only the members that the game's scripts and player/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        public string name;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => id;

        /// <summary>
        /// The original is cast to GameObject, so instantiating a component throws in this stub.
        /// Unity instead clones that component's GameObject and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) => Copy(original, null);
        public static T Instantiate<T>(T original) where T : Object => (T)Copy(original, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Copy(original, t => { t.position = position; t.rotation = rotation; });
        }

        // Deep-copies the hierarchy, re-points fields that point into it, puts the copy in the
        // scene and wakes it.
        static Object Copy(Object original, Action<Transform> place)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree((GameObject)original, null, map);
            root.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object copy))
                            f.SetValue(c, copy);
            place?.Invoke(root.transform);
            EngineHost.Wake(root);
            return root;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name) { tag = original.tag };
            go.SetActive(original.activeSelf);
            go.transform.SetParent(parent);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.rotation = original.transform.rotation;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components)
            {
                var copy = (Component)c.MemberwiseClone();
                copy.id = ++lastId;
                if (copy is MonoBehaviour b) b.awoken = b.started = false;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        // Takes effect at the end of the frame, children too.
        public static void Destroy(Object obj)
        {
            // Only GameObjects are destroyed here; a component passed in is ignored, whereas Unity
            // removes that component.
            if (obj is GameObject go && go != null) EngineHost.pendingDestroy.Add(go);
        }
        public static void Destroy(Object obj, float t)
        {
            if (obj is GameObject go && go != null)
                EngineHost.timedDestroy[go] = Math.Min(EngineHost.time + t, EngineHost.timedDestroy.GetValueOrDefault(go, double.MaxValue));
        }
        /// <summary>
        /// A component argument throws InvalidCastException in this stub, whereas Unity keeps that
        /// component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            EngineHost.scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponentInChildren<T>()
        {
            if (!activeSelf) return default;
            return transform.children.Select(c => c.gameObject.GetComponentInChildren<T>())
                .Prepend(GetComponent<T>()).FirstOrDefault(c => c != null);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.SceneObjects.Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }

        // World position: the parent's position plus the local offset.
        public Vector3 position
        {
            // Parent rotation and scale are ignored here, unlike Unity, which applies both.
            get => parent is null ? localPosition : parent.position + localPosition;
            set => localPosition = parent is null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        // Turns about the z axis through point, the way the axis' z points.
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            // Only the z component of the axis is used, so rotation is always about z; Unity turns
            // about any axis.
            angle *= Math.Sign(axis.z);
            double a = angle * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            Vector3 d = position - point;
            position = point + new Vector3((float)(d.x * cos - d.y * sin), (float)(d.x * sin + d.y * cos), d.z);
            rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(0, 0, angle));
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine);
        public void StopAllCoroutines() => EngineHost.StopCoroutines(this);
        public static void print(object message) => Debug.Log(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
