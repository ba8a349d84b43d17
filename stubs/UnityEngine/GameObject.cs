// Stand-in for the Unity engine: GameObject, a named holder of components with an active flag, tag and layer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }

    public sealed class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();
        private bool _activeSelf = true;
        /// <summary>False for assets (Resources.Load) and for copies still being built: no messages reach them.</summary>
        internal bool inScene;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            _components.Add(transform);
            if (inScene) EnterScene();
        }

        public Transform transform { get; private set; }

        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Any string is stored as the tag in this stub, whereas Unity throws when the tag is not
        /// defined in its tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any int is stored as the layer here, whereas Unity accepts only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy { get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (value == _activeSelf) return;
            _activeSelf = value;
            Lifecycle.Refresh(this);
        }

        #region Components
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Adds the component (and those its [RequireComponent] asks for), its serialized strings, lists and
        /// [Serializable] objects empty as Unity's serializer gives them; Awake and OnEnable run at once when active in the scene.</summary>
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                // Only the first type a RequireComponent attribute names is added in this stub,
                // whereas Unity also adds the second and third types the attribute can name.
                if (GetComponent(require.m_Type0) == null) AddComponent(require.m_Type0);
            }
            Component component = AddRaw(componentType);
            Serialization.FillEmpty(component, 0);
            if (component is MonoBehaviour) Lifecycle.Refresh((MonoBehaviour)component);
            return component;
        }

        internal Component AddRaw(Type componentType)
        {
            Component component = (Component)Serialization.Create(componentType);
            component.gameObject = this;
            _components.Add(component);
            if (inScene && component is MonoBehaviour) Lifecycle.Behaviours.Add((MonoBehaviour)component);
            return component;
        }

        internal List<Component> components { get { return _components; } }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>() { return ToArray<T>(Gather(typeof(T), false, true)); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            List<Component> found = Gather(type, true, includeInactive);
            return found.Count > 0 ? found[0] : null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return ToArray<T>(Gather(typeof(T), true, includeInactive)); }

        /// <summary>The first component of the type on this object or its nearest active ancestor.</summary>
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                Component c = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent(type) : null;
                if (c != null) return c;
            }
            return null;
        }

        private List<Component> Gather(Type type, bool children, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            Collect(type, children, includeInactive, found);
            return found;
        }

        /// <summary>Depth-first: this object's components, then (if asked) each child's.</summary>
        internal void Collect(Type type, bool children, bool includeInactive, List<Component> into)
        {
            if (!includeInactive && children && !activeInHierarchy) return;
            foreach (Component c in _components) if (type.IsInstanceOfType(c)) into.Add(c);
            if (!children) return;
            for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.Collect(type, true, includeInactive, into);
        }

        private static T[] ToArray<T>(List<Component> found)
        {
            T[] result = new T[found.Count];
            for (int i = 0; i < result.Length; i++) result[i] = (T)(object)found[i];
            return result;
        }
        #endregion

        #region Messages
        /// <summary>Calls the named method (public or not, with 0 or 1 argument) on every MonoBehaviour of this active object.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (Component c in _components.ToArray())
                {
                    if (c is MonoBehaviour && Lifecycle.Send((MonoBehaviour)c, methodName, value)) received = true;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        #endregion

        #region Scene
        /// <summary>The first active scene object so named; "a/b" names a path (a leading "/" starts at a root).</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (GameObject go in Lifecycle.Objects)
            {
                if (!go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                for (; i >= 0 && parts[i].Length > 0 && t != null && t.name == parts[i]; i--) t = t.parent;
                if (i < 0 || (i == 0 && parts[0].Length == 0 && t == null)) return go;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, whereas Unity throws.
            foreach (GameObject go in Lifecycle.Objects) if (go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }

        /// <summary>An object named after the shape, carrying a mesh filter and renderer (nothing is drawn).</summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            // Only a mesh filter and renderer are added here, whereas Unity's CreatePrimitive also
            // gives the object a matching collider, such as a BoxCollider for a cube.
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            return go;
        }

        /// <summary>Puts this object and its children into the scene and wakes them.</summary>
        internal void EnterScene()
        {
            List<GameObject> subtree = new List<GameObject> { this };
            for (int i = 0; i < subtree.Count; i++)
            {
                GameObject go = subtree[i];
                go.inScene = true;
                Lifecycle.Objects.Add(go);
                foreach (Component c in go._components) if (c is MonoBehaviour) Lifecycle.Behaviours.Add((MonoBehaviour)c);
                foreach (Transform child in go.transform) subtree.Add(child.gameObject);
            }
            Lifecycle.Refresh(this);
        }

        /// <summary>Builds an unwoken copy of this hierarchy (components empty), recording each original-to-copy pair.</summary>
        internal GameObject CloneInto(Dictionary<Object, Object> map, Transform parent)
        {
            GameObject copy = new GameObject(name, false);
            map[this] = copy;
            map[transform] = copy.transform;
            copy._activeSelf = _activeSelf;
            copy.tag = tag;
            copy.layer = layer;
            copy.transform.CopyLocal(transform, parent);
            foreach (Component c in _components)
            {
                if (c is Transform) continue;
                Component n = copy.AddRaw(c.GetType());
                if (c is Behaviour) ((Behaviour)n).enabledFlag = ((Behaviour)c).enabledFlag;
                map[c] = n;
            }
            foreach (Transform child in transform) child.gameObject.CloneInto(map, copy.transform);
            return copy;
        }
        #endregion
    }
}
