// Plain stand-in for the Unity engine's object model: objects, components, behaviours and
// transforms, with the lifecycle the game's scripts rely on. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public override bool Equals(object o) { return o is Object other ? this == other : (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>
        /// The rotation argument is ignored and the copy is always made active here, unlike Unity,
        /// which applies the rotation and keeps the active state of the original.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = Engine.Clone(source, null);
            copy.transform.position = position;
            copy.SetActive(true);
            return original is GameObject ? copy as T : copy.GetComponent(original.GetType()) as T;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { if (obj) Engine.ScheduleDestroy(obj, t); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component).gameObject;
            go.keepOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool keepOnLoad;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return activeSelfFlag && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) Engine.behaviours.Add(mb);
            if (activeInHierarchy) Engine.Activate(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool before = activeInHierarchy;
            activeSelfFlag = value;
            if (!before && activeInHierarchy) Engine.ActivateTree(this);
            else if (before && !activeInHierarchy) Engine.DeactivateTree(this);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws.
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Engine.AllObjects())
                if (go.tag == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        internal bool awoken, started, enabledCalled;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (!gameObject.activeInHierarchy) return;
                if (value) Engine.Activate(this); else Engine.Deactivate(this);
            }
        }
        public bool isActiveAndEnabled { get { return enabledFlag && gameObject.activeInHierarchy && !destroyed; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this); }
        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, routine); }
        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
        public static void print(object message) { Debug.Log(message); }

        internal MethodInfo Message(string name)
        {
            return Engine.FindMessage(GetType(), name);
        }
    }

    public class Transform : Component
    {
        Vector3 local, scale = Vector3.one, euler;
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            if (parentT != null) parentT.children.Remove(this); else Engine.roots.Remove(gameObject);
            parentT = newParent;
            if (parentT != null) parentT.children.Add(this); else Engine.roots.Add(gameObject);
            position = world;
            bool nowActive = gameObject.activeInHierarchy;
            if (!wasActive && nowActive) Engine.ActivateTree(gameObject);
            else if (wasActive && !nowActive) Engine.DeactivateTree(gameObject);
        }

        public Vector3 localPosition { get { return local; } set { local = value; } }
        /// <summary>
        /// Only the parent's position is added here, with parent rotation and scale ignored,
        /// whereas Unity composes the full parent transform.
        /// </summary>
        public Vector3 position
        {
            get { return parentT == null ? local : parentT.position + local; }
            set { local = parentT == null ? value : value - parentT.position; }
        }
        public Vector3 localScale { get { return scale; } set { scale = value; } }
        public Vector3 eulerAngles
        {
            get { return new Vector3(Mathf.Repeat(euler.x, 360), Mathf.Repeat(euler.y, 360), Mathf.Repeat(euler.z, 360)); }
            set { euler = value; }
        }
        public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Shifts localPosition by the raw offset, whereas Unity's Translate defaults to the
        /// object's own axes and so turns the offset by its rotation.
        /// </summary>
        public void Translate(float x, float y, float z) { local = local + new Vector3(x, y, z); }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitFor;
        internal int resumeFrame;
        internal float resumeTime;
        internal bool done;
    }
}
