// Stand-in for Unity's engine: objects, components and the transform, written from what the game's
// scripts call and what the start program needs to build a scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference is false here; in Unity a destroyed object also converts to false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;

        // Clones the object with all its components at the given place; fields that point at the
        // original object or its components point at the clone's. Gives the clone's part of the
        // type that was handed in.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var from = original as GameObject ?? ((Component)original).gameObject;
            // The clone keeps the original's name, where Unity's Instantiate appends "(Clone)".
            var to = new GameObject(from.name);
            to.components.Clear();
            foreach (var c in from.components)
            {
                // MemberwiseClone leaves reference fields such as lists and arrays shared with the
                // original, whereas Unity copies serialized ones.
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = to;
                to.components.Add(copy);
            }
            foreach (var copy in to.components)
                for (var type = copy.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(copy);
                        if (value == from)
                            field.SetValue(copy, to);
                        else if (value is Component part && part.gameObject == from)
                            field.SetValue(copy, to.components[from.components.IndexOf(part)]);
                    }
            to.transform.position = position;
            to.transform.rotation = rotation;
            return original == from ? to : to.components[from.components.IndexOf((Component)original)];
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in Engine.scene)
                if (go.active && go.GetComponent(type))
                    return go.GetComponent(type);
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool active = true;

        // A named object belongs to the current scene; the start program can keep it out.
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public Light light => GetComponent<Light>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

        public static GameObject Find(string name) => Engine.scene.Find(go => go.active && go.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();
        public Camera camera => GetComponent<Camera>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    // No parenting: local and world angles are the same, kept in 0..360 as Unity reads them back.
    public class Transform : Component
    {
        public Vector3 position;
        Vector3 angles;

        public Vector3 localEulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Vector3 eulerAngles => localEulerAngles;

        public Quaternion rotation
        {
            get => Quaternion.Euler(angles.x, angles.y, angles.z);
            set => localEulerAngles = value.eulerAngles;
        }

        static float Wrap(float degrees)
        {
            degrees = Mathf.Repeat(degrees, 360);
            return degrees >= 360 ? 0 : degrees;
        }

        public void Rotate(Vector3 by) => rotation = rotation * Quaternion.Euler(by.x, by.y, by.z);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            localEulerAngles = new Vector3((float)Math.Atan2(-d.y, flat), (float)Math.Atan2(d.x, d.z), 0) * Mathf.Rad2Deg;
        }
    }
}
