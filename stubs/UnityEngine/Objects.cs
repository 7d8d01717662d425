// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts and the example call. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Dead(Object o) { return (object)o == null || o.destroyed; }

        /// <summary>Unity's null rules: a destroyed object equals null and tests false.</summary>
        public static implicit operator bool(Object o) { return !Dead(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object u ? this == u : o == null && Dead(this); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { if (obj) Host.destroyQueue.Add(obj); }
        public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<object, object>();
            GameObject clone = Host.CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            Host.CopyFields(map);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Host.AddToScene(clone, true);
            return (Object)map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool inScene;
        /// <summary>
        /// Any string can be stored as the tag here. In Unity, setting a tag that is not defined in
        /// the project's tag list throws.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            if (register) Host.AddToScene(this, false);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public bool CompareTag(string t) { return tag == t; }

        /// <summary>Unity 3: each object has its own flag; becoming active wakes its behaviours.</summary>
        public bool active
        {
            get { return activeSelf; }
            set
            {
                if (activeSelf == value) return;
                activeSelf = value;
                if (inScene && !Host.building) Host.ActivationChanged(this);
            }
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.SetActiveRecursively(state);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour b && inScene && activeSelf && !Host.building) Host.Wake(b);
            return c;
        }

        public Component AddComponent(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
            return AddComponent(type);
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        /// <summary>The object itself first, then its active descendants in hierarchy order.</summary>
        public Component[] GetComponentsInChildren(Type type)
        {
            var found = new List<Component>(components.Where(type.IsInstanceOfType));
            foreach (GameObject go in Host.Descendants(this))
                if (go.activeSelf) found.AddRange(go.components.Where(type.IsInstanceOfType));
            return found.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent(typeof(Renderer));
            // Every primitive gets a plain Renderer and a BoxCollider here, with no MeshFilter.
            // Unity adds a MeshFilter and MeshRenderer, and gives a sphere a SphereCollider, a
            // capsule a CapsuleCollider and a plane a MeshCollider.
            go.AddComponent(typeof(BoxCollider));
            return go;
        }

        public void SendMessage(string methodName, object value = null)
        {
            Host.Report(methodName, value, Host.Deliver(this, methodName, value));
        }

        public void BroadcastMessage(string methodName, object value = null)
        {
            int n = Host.Deliver(this, methodName, value);
            foreach (GameObject go in Host.Descendants(this)) n += Host.Deliver(go, methodName, value);
            Host.Report(methodName, value, n);
        }

        public void SendMessageUpwards(string methodName, object value = null)
        {
            int n = 0;
            for (Transform t = transform; t != null; t = t.parent) n += Host.Deliver(t.gameObject, methodName, value);
            Host.Report(methodName, value, n);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool active { get { return owner.active; } set { owner.active = value; } }
        public Renderer renderer { get { return owner.renderer; } }
        public Rigidbody rigidbody { get { return owner.rigidbody; } }
        public AudioSource audio { get { return owner.audio; } }
        public Collider collider { get { return owner.collider; } }
        public GUIText guiText { get { return owner.guiText; } }
        public GUITexture guiTexture { get { return owner.guiTexture; } }

        public bool CompareTag(string t) { return owner.CompareTag(t); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }
        public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
        public void BroadcastMessage(string methodName, object value = null) { owner.BroadcastMessage(methodName, value); }
        public void SendMessageUpwards(string methodName, object value = null) { owner.SendMessageUpwards(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour b && b.awoken && owner.inScene && owner.activeSelf)
                    Host.Call(b, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }

        /// <summary>Calls the method after time seconds, then every repeatRate seconds, on scaled time.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Repeat { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke() { Host.invokes.RemoveAll(r => r.owner == this); }
        public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(r => r.owner == this && r.method == methodName); }

        /// <summary>
        /// This stub writes to standard output. Unity's print sends the message to Debug.Log.
        /// </summary>
        public static void print(object message) { Console.WriteLine(message); }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Only position and rotation are carried over, and localScale is left as it was,
                // so the world scale changes under a scaled parent. Unity also adjusts the local
                // scale to keep the world scale.
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        /// <summary>
        /// Private in this stub, whereas Unity exposes lossyScale as a public read-only property.
        /// </summary>
        Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
        }
    }
}
