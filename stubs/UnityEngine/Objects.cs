// A plain stand-in for the Unity engine's objects and components: only what the scripts in src/
// call, and what the start program needs to lay a scene out. It is not Unity, and renders nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // A missing object tests false, as in `if (player_mirror)`.
        public static implicit operator bool(Object o) => o is not null;
    }

    public class Sprite : Object { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        // Finds active objects only.
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Quaternion _rotation = Quaternion.identity;

        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        // An assigned rotation is normalised; all zeros is no rotation.
        public Quaternion rotation
        {
            get => _rotation;
            set => _rotation = value.Normalized();
        }

        // Moves along the object's own rotated axes, not scaled.
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        // Turns about the object's own axes, by degrees.
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    public class Behaviour : Component
    {
        internal bool started;

        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeSelf;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the routine at once up to its first yield; the frame loop goes on with it.
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine, this);

        // Stops the routines this behaviour started.
        public void StopAllCoroutines() => Engine.StopCoroutines(this);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public int sortingOrder { get; set; }
    }
}
