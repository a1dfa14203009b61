// Stand-in for the Unity engine, not the engine: the scene's objects, components and transforms,
// with only the members that the scripts in src/ and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;

        // Clones the original's GameObject, with a copy of each of its components, under parent and
        // returns the clone's component of the original's type.
        public static T Instantiate<T>(T original, Transform parent) where T : Component {
            GameObject clone = new GameObject(original.gameObject.name + "(Clone)");
            clone.tag = original.gameObject.tag;
            clone.components.Clear();
            foreach (Component part in original.gameObject.components) {
                clone.Attach((Component)part.MemberwiseClone());
            }
            clone.transform.parent = parent;
            return clone.GetComponent<T>();
        }

        public static void Destroy(GameObject gameObject) {
            GameObject.scene.Remove(gameObject);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public string tag {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component, IEnumerable {
        public Transform parent;

        // Walks the children in the order that they joined the scene.
        public IEnumerator GetEnumerator() {
            return GameObject.scene.Select(child => child.transform).Where(child => child.parent == this).ToList().GetEnumerator();
        }
    }

    public class RectTransform : Transform {
        public Vector2 sizeDelta;
        public Vector2 localPosition;
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        // Joins the scene with a RectTransform, as a UI object does.
        public GameObject(string name) {
            this.name = name;
            AddComponent(typeof(RectTransform));
            scene.Add(this);
        }

        public Transform transform {
            get { return (Transform)components[0]; }
        }

        public Component AddComponent(Type type) {
            return Attach((Component)Activator.CreateInstance(type));
        }

        internal Component Attach(Component component) {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name) {
            return scene.Find(gameObject => gameObject.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return scene.FindAll(gameObject => gameObject.tag == tag).ToArray();
        }
    }
}
