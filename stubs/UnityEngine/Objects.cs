// Stands in for the Unity engine (no registry serves it): game objects, their components and the
// scripts' messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>The object and its children leave the scene at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => obj.destroyed = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool active { get; private set; } = true;
        public Transform transform { get; private set; }

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        /// <summary>Adding a Transform, such as a RectTransform, puts it in place of the object's own.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method of that name on each script of the object that has one.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.Call(methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.active && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        /// <summary>This object first, then its children depth first.</summary>
        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>The direction the object faces, set by LookAt.</summary>
        public Vector3 forward = new Vector3(0, 0, 1);
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent) => parent.children.Add(this);

        public void LookAt(Transform target)
        {
            var to = target.position;
            float length = Vector3.Distance(position, to);
            if (length > 0) forward = new Vector3((to.x - position.x) / length, (to.y - position.y) / length, (to.z - position.z) / length);
        }
    }

    public class RectTransform : Transform { }

    public class Collider : Component { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Light : Behaviour { }

    public class Camera : Behaviour
    {
        /// <summary>The camera on the object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>There is no sound device: prints the clip's name instead.</summary>
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }

    public class MonoBehaviour : Behaviour
    {
        private const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);

        /// <summary>Starts the script's own IEnumerator method of that name; it runs to its first yield now.</summary>
        public void StartCoroutine(string methodName)
        {
            var routine = new Host.Routine { owner = this, name = methodName, steps = (IEnumerator)GetType().GetMethod(methodName, Methods).Invoke(this, null) };
            Host.routines.Add(routine);
            Host.Step(routine);
        }

        public void StopCoroutine(string methodName) => Host.routines.RemoveAll(r => r.owner == this && r.name == methodName);

        internal void Call(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, Methods)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}
