// Plain stand-in for the engine: scene objects and their components, only the members the game's
// scripts and the host call. No physics, rendering or navigation mesh.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroyed.Add(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();
        bool self = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => self = value; }
        public void SetActive(bool value) => self = value;
        public Animation animation => GetComponent<Animation>();

        public T AddComponent<T>() where T : Component, new()
        {
            // Copies the object's name once, so renaming the object later leaves this name as it
            // was, unlike Unity, where a component's name is its object's name.
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        // Every MonoBehaviour of an active object, enabled or not.
        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            Send(methodName, null, options);

        internal void Send(string methodName, object value, SendMessageOptions options = SendMessageOptions.DontRequireReceiver)
        {
            if (!activeInHierarchy)
                return;
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(behaviour, methodName, value, out _);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;
        public Transform transform => gameObject.transform;
        public bool active { get => gameObject.active; set => gameObject.active = value; }
        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Animation animation => GetComponent<Animation>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            gameObject.SendMessage(methodName, options);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    // A child's position follows its parent's; rotation and scale are not inherited.
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 up => rotation * Vector3.up;
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
