// Stand-in for Unity's Object: a destroyed object compares equal to null, as in Unity.
using System;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null ? b.destroyed : b is null && a.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject gameObject in GameObject.FindActive())
            {
                Component component = gameObject.components.Find(type.IsInstanceOfType);
                if (component != null) return component;
            }
            return null;
        }

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject is null) return;
            GameObject.scene.Remove(gameObject);
            gameObject.components.ForEach(component => component.destroyed = true);
        }

        // One scene is all there is here: nothing is unloaded.
        public static void DontDestroyOnLoad(Object target) { }

        // A new GameObject from a prefab that Resources loaded: its component, and a child carrying each of that component's public UI fields.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Type type = ((GameObject)original).prefab;
            GameObject gameObject = new GameObject(original.name + "(Clone)");
            gameObject.transform.localPosition = position;
            Component component = gameObject.AddComponent(type);
            foreach (FieldInfo field in type.GetFields())
            {
                if (!typeof(Component).IsAssignableFrom(field.FieldType)) continue;
                GameObject child = new GameObject(field.Name);
                child.transform.SetParent(gameObject.transform);
                field.SetValue(component, child.AddComponent(field.FieldType));
                if (field.FieldType == typeof(Button)) child.AddComponent(typeof(Image));
            }
            return gameObject;
        }
    }
}
