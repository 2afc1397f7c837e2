// Stand-in for the Unity engine and its UI: what the game and the start call, with Unity's lifecycle.
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static List<Component> s_Loaded = new();

        public static GameObject Instantiate(GameObject _Original, Transform _Parent) => _Original.Copy(_Parent);

        /// <summary>
        /// Removal happens at once in this stub, unlike Unity, which delays destruction until after
        /// the current frame's update.
        /// </summary>
        public static void Destroy(GameObject _GameObject)
        {
            s_Loaded.RemoveAll(_GameObject.GetComponentsInChildren<Component>(true).Contains);
            _GameObject.transform.SetParent(null);
        }

        /// <summary>
        /// Finds components of inactive objects too, unlike Unity, which skips inactive objects.
        /// </summary>
        public static T FindObjectOfType<T>() => s_Loaded.OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string name;
        private List<Component> m_Components = new();

        public GameObject(string _Name)
        {
            name = _Name;
            // Every new object gets a RectTransform in this stub, while Unity gives a plain
            // Transform.
            AddComponent<RectTransform>();
        }

        public Transform transform => (Transform)m_Components[0];
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new() => AddComponent(new T());

        public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();

        public void SetActive(bool _Active)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = _Active;
            if (wasActive || !activeInHierarchy)
                return;

            // Start runs at once here, after every Awake and OnEnable, whereas Unity delays it
            // until before the script's first Update; hiding an object sends no OnDisable, which
            // Unity would send.
            MonoBehaviour[] scripts = GetComponentsInChildren<MonoBehaviour>();
            foreach (string message in new[] { "Awake", "OnEnable", "Start" })
                foreach (MonoBehaviour script in scripts)
                    script.Send(message);
        }

        public T[] GetComponentsInChildren<T>(bool _IncludeInactive = false) => activeSelf || _IncludeInactive
            ? m_Components.OfType<T>().Concat(transform.m_Children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(_IncludeInactive))).ToArray()
            : new T[0];

        internal GameObject Copy(Transform _Parent)
        {
            GameObject copy = new GameObject(name) { activeSelf = false };
            copy.transform.SetParent(_Parent);
            foreach (Component component in m_Components.Skip(1))
                copy.AddComponent(component.Clone());
            foreach (Transform child in transform.m_Children)
                child.gameObject.Copy(copy.transform);
            copy.SetActive(activeSelf);
            return copy;
        }

        // Also the editor's way to load a component with its values.
        public T AddComponent<T>(T _Component) where T : Component
        {
            _Component.gameObject = this;
            m_Components.Add(_Component);
            s_Loaded.Add(_Component);
            return _Component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentsInChildren<T>().FirstOrDefault();

        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        private static HashSet<(MonoBehaviour, string)> s_Received = new();

        internal void Send(string _Message)
        {
            if (_Message != "OnEnable" && !s_Received.Add((this, _Message)))
                return;
            MethodInfo method = null;
            for (Type type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                method = type.GetMethod(_Message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, null);
        }
    }

    public class Transform : Component
    {
        internal List<Transform> m_Children = new();

        public Vector3 localPosition;
        public Transform parent { get; private set; }
        public int childCount => m_Children.Count;

        public Transform GetChild(int _Index) => m_Children[_Index];

        public void SetParent(Transform _Parent)
        {
            parent?.m_Children.Remove(this);
            parent = _Parent;
            parent?.m_Children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMax, offsetMin, offsetMax;
    }

    public class Camera : Behaviour
    {
        public float aspect, orthographicSize;
    }

    public class Sprite : Object { }

    public struct Vector2
    {
        public float x, y;

        public static Vector2 zero => new Vector2();
        public static Vector2 one => new Vector2 { x = 1, y = 1 };
    }

    public struct Vector3
    {
        public static Vector3 zero => new Vector3();
    }

    public static class Mathf
    {
        public static int RoundToInt(float _Value) => (int)Math.Round(_Value);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : List<Action>
        {
            public void AddListener(Action _Call) => Add(_Call);

            public void Invoke() => ForEach(call => call());
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new();

        internal override Component Clone() => new Button { interactable = interactable };
    }
}
