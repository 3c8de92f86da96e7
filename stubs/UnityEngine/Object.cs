// Stand-in of UnityEngine's scene objects and components, not Unity itself: only what the scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static implicit operator bool(Object o) => o is not null;

        public static Object FindObjectOfType(System.Type type) =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public string tag;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Unlike Unity, SetActive here only sets the flag and sends no OnEnable or OnDisable to
        /// the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>A RectTransform added to an object becomes its transform.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform rect)
            {
                components.Remove(transform);
                transform = rect;
            }
            components.Add(component);
            // Unity also calls Awake on a script when it is added; this stub sends only OnEnable.
            if (component is MonoBehaviour && activeSelf) Engine.Send(component, "OnEnable");
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        /// <summary>Calls the method on every script of this object, as the host hands on triggers.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) Engine.Send(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on != value && gameObject.activeSelf) Engine.Send(this, value ? "OnEnable" : "OnDisable");
                on = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.Schedule(time, repeatRate, () => Engine.Send(this, methodName));

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public int childCount => children.Count;

        /// <summary>
        /// Unlike Unity, the child is not removed from a previous parent's children, and its
        /// position is not tied to the parent's.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);

        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material { get; set; } = new Material();
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Texture mainTexture;

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;

        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Collider : Component { }

    public class WheelCollider : Collider { }

    public class Rigidbody : Component
    {
        public float mass = 1, drag, angularDrag = 0.05f;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class SerializeField : System.Attribute { }

    public class HideInInspector : System.Attribute { }

    public enum HorizontalWrapMode { Wrap, Overflow }
}
