// Stand-in for the Unity engine's scene objects, not Unity rebuilt: a flat scene of game objects
// with their components, Unity's null rules for destroyed objects, and Instantiate as a copy.
// Only the members that the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    ///  Base of the engine's objects: a destroyed object equals null and tests false
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed = false;

        static bool is_null(Object _object)
        {
            return ReferenceEquals(_object, null) || _object.destroyed;
        }
        public static implicit operator bool(Object _object)
        {
            return !is_null(_object);
        }
        public static bool operator ==(Object a, Object b)
        {
            if (is_null(a) || is_null(b)) return is_null(a) && is_null(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        ///  The game object leaves the scene with its components and children
        /// </summary>
        public static void Destroy(Object _object)
        {
            GameObject game_object = (GameObject)_object;
            game_object.destroyed = true;
            GameObject.scene.Remove(game_object);
            game_object.transform.parent = null;
            foreach (Component component in game_object.components) component.destroyed = true;
            foreach (Transform child in game_object.transform.children.ToArray()) Destroy(child.gameObject);
        }
        /// <summary>
        ///  Copies the original's object with its children and components into the scene. Field values are
        ///  copied; references into the copied objects point at their copies, lists and arrays are copied.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject source = original as GameObject;
            if (ReferenceEquals(source, null)) source = ((Component)original).gameObject;
            GameObject copy = copy_tree(source, copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
                if (pair.Key is Component && !(pair.Key is Transform))
                    for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            field.SetValue(pair.Value, remap(field.GetValue(pair.Key), copies));
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            return copies[original];
        }
        static GameObject copy_tree(GameObject source, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copy.transform.position = source.transform.position;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components)
                if (!(component is Transform))
                    copies[component] = copy.add(component.GetType());
            foreach (Transform child in source.transform.children)
                copy_tree(child.gameObject, copies).transform.parent = copy.transform;
            return copy;
        }
        static object remap(object value, Dictionary<Object, Object> copies)
        {
            Object _object = value as Object;
            if (!ReferenceEquals(_object, null) && copies.ContainsKey(_object)) return copies[_object];
            IList list = value as IList;
            if (list == null) return value;
            IList copy = value is Array ? (IList)((Array)value).Clone() : (IList)Activator.CreateInstance(value.GetType());
            for (int i = 0; i < list.Count; i++)
                if (value is Array) copy[i] = remap(list[i], copies);
                else copy.Add(remap(list[i], copies));
            return copy;
        }
    }

    /// <summary>
    ///  An object of the scene: its components, its tag and whether it is active
    /// </summary>
    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }
        /// <summary>
        ///  Active itself and under active parents
        /// </summary>
        public bool active
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
        }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = (Transform)AddComponent(typeof(Transform));
            scene.Add(this);
        }
        public void SetActive(bool value)
        {
            activeSelf = value;
        }
        internal Component add(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        /// <summary>
        ///  As Unity's serializer does, each null public field of a [Serializable] class that is not an
        ///  engine object gets a new instance
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = add(type);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (field.GetValue(component) == null && field.FieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(field.FieldType)
                    && field.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
            return component;
        }
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }
        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }
        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }
        public static GameObject Find(string name)
        {
            return scene.Find(game_object => game_object.active && game_object.name == name);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.FindAll(game_object => game_object.active && game_object.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }
        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    ///  Engine.frame calls its Start and Update, found by name, and the methods that Invoke names
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invoke(this, methodName, time);
        }
        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    ///  World position and angles; moving an object moves its children with it (angles are its own)
    /// </summary>
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Vector3 _position;
        Transform _parent;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get { return _position; }
            set
            {
                Vector3 offset = value - _position;
                _position = value;
                foreach (Transform child in children) child.position = child.position + offset;
            }
        }
        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (!ReferenceEquals(_parent, null)) _parent.children.Remove(this);
                _parent = value;
                if (!ReferenceEquals(value, null)) value.children.Add(this);
            }
        }
        public Vector3 TransformDirection(Vector3 direction)
        {
            return Quaternion.Euler(eulerAngles) * direction;
        }
    }
}
