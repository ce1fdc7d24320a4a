// Stand-in for the Unity engine (Unity can't be had here): objects, components, transforms and behaviours.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal string objName = "";
        internal bool destroyed;
        /// <summary>
        /// Read-only here, unlike Unity, where a name can also be set.
        /// </summary>
        public string name => this is Component c ? c.go.objName : objName;

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Only a GameObject can be cloned here: any other Object fails the cast, whereas Unity
        /// also clones a component along with its GameObject.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)(Object)Cloner.Clone((GameObject)(Object)original, position, rotation);

        public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene = true, awakened;
        internal string tagName = "Untagged";
        internal Transform tf;

        internal GameObject(string name, bool inScene)
        {
            objName = name; this.inScene = inScene;
            tf = new Transform { go = this };
            components.Add(tf);
            if (inScene) Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => tf;
        public bool activeSelf => active;
        /// <summary>
        /// Any tag is accepted here, and FindGameObjectWithTag gives null for an unknown one,
        /// unlike Unity, which throws for a tag not defined in the tag manager.
        /// </summary>
        public string tag { get => tagName; set => tagName = value; }
        internal bool activeInHierarchy => active && !destroyed && (tf.parentTf == null || tf.parentTf.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Deactivating only clears the flag here; Unity also calls OnDisable on the tree's
            // enabled behaviours.
            if (active == value) return;
            active = value;
            if (value) Engine.WakeTree(this);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            if (!activeInHierarchy) return null;
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in tf.children)
            {
                var found = child.go.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        static IEnumerable<GameObject> Tagged(string tag)
        {
            foreach (var go in Engine.objects)
                if (go.tagName == tag && go.activeInHierarchy) yield return go;
        }
        public static GameObject FindGameObjectWithTag(string tag) { foreach (var go in Tagged(tag)) return go; return null; }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => new List<GameObject>(Tagged(tag)).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.tf;
        public string tag => go.tagName;
        public T GetComponent<T>() where T : class => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        /// <summary>
        /// Setting it only stores the flag, whereas Unity also calls OnEnable or OnDisable when it
        /// changes.
        /// </summary>
        public bool enabled { get => isEnabled; set => isEnabled = value; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.scaledTime + time));
    }

    public class Transform : Component
    {
        internal Transform parentTf;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos, localScl = new Vector3(1, 1, 1);
        internal Quaternion localRot = Quaternion.identity;

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Quaternion rotation
        {
            get => parentTf == null ? localRot : parentTf.rotation * localRot;
            set => localRot = parentTf == null ? value : parentTf.rotation.inverse * value;
        }
        internal Vector3 lossyScale
        {
            get
            {
                var p = parentTf == null ? new Vector3(1, 1, 1) : parentTf.lossyScale;
                return new Vector3(p.x * localScl.x, p.y * localScl.y, p.z * localScl.z);
            }
        }
        internal Vector3 TransformPoint(Vector3 local)
        {
            var s = new Vector3(local.x * localScl.x, local.y * localScl.y, local.z * localScl.z);
            var p = localRot * s + localPos;
            return parentTf == null ? p : parentTf.TransformPoint(p);
        }
        internal Vector3 InverseTransformPoint(Vector3 world)
        {
            var p = parentTf == null ? world : parentTf.InverseTransformPoint(world);
            var r = localRot.inverse * (p - localPos);
            return new Vector3(Div(r.x, localScl.x), Div(r.y, localScl.y), Div(r.z, localScl.z));
        }
        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public Vector3 position
        {
            get => parentTf == null ? localPos : parentTf.TransformPoint(localPos);
            set => localPos = parentTf == null ? value : parentTf.InverseTransformPoint(value);
        }
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public Transform parent
        {
            get => parentTf;
            set
            {
                var pos = position; var rot = rotation; var scl = lossyScale;
                parentTf?.children.Remove(this);
                parentTf = value;
                value?.children.Add(this);
                var ps = value == null ? new Vector3(1, 1, 1) : value.lossyScale;
                localScl = new Vector3(Div(scl.x, ps.x), Div(scl.y, ps.y), Div(scl.z, ps.z));
                rotation = rot; position = pos;
                if (value != null && go.inScene != value.go.inScene) Engine.MoveToScene(go, value.go.inScene);
                if (go.activeInHierarchy) Engine.WakeTree(go);
            }
        }
        public Transform GetChild(int index) => children[index];
        public void Rotate(float x, float y, float z) => localRot = localRot * Quaternion.Euler(x, y, z);
    }
}
