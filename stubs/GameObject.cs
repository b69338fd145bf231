// Stand-in for Unity's GameObject: a named, tagged object of the scene that carries components, a RectTransform first.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal readonly Type prefab;

        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name) : this(name, null)
        {
            scene.Add(this);
        }

        // A prefab asset: the component it carries, outside the scene.
        internal GameObject(string name, Type prefab)
        {
            this.name = name;
            this.prefab = prefab;
            transform = AddComponent<RectTransform>();
        }

        internal static List<GameObject> FindActive() => scene.FindAll(gameObject => gameObject.activeSelf);

        public static GameObject[] FindGameObjectsWithTag(string tag) => FindActive().FindAll(gameObject => gameObject.tag == tag).ToArray();

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // As in Unity, Awake runs as the component is added.
        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);
    }
}
