// Stand-in for the Unity engine: objects, components and coroutines of the one scene that is loaded.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Registers each new GameObject in Player.objects, and each added MonoBehaviour waits in
    /// Player.unstarted for Start on the next frame; Destroy defers removal to that frame's end.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        // Copies the object with copies of its components and places it at the scene's root.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Unlike Unity, which also accepts a component and returns the copy's matching one,
            // this cast throws for anything but a GameObject.
            GameObject source = (GameObject)(Object)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { copied = true };
            // The original's children are not copied, unlike Unity, which clones the whole
            // hierarchy.
            foreach (Component part in source.components)
            {
                if (!(part is Transform))
                {
                    copy.Add(part.CopyFor(copy));
                }
            }
            copy.transform.localPosition = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            return (T)(Object)copy;
        }

        // The object and its children leave the scene at the end of the frame.
        public static void Destroy(Object obj)
        {
            // Destroying a component is ignored here, unlike Unity, which removes it.
            if (obj is GameObject gameObject)
            {
                Player.doomed.Add(gameObject);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool copied;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public Transform transform { get; }

        public static GameObject Find(string name) => Player.objects.Find(o => o.name == name);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component part = (Component)Activator.CreateInstance(type);
            Add(part);
            return part;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        internal void Add(Component part)
        {
            part.gameObject = this;
            components.Add(part);
            if (part is MonoBehaviour script)
            {
                Player.unstarted.Add(script);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CopyFor(GameObject copy)
        {
            Component part = (Component)MemberwiseClone();
            part.gameObject = copy;
            return part;
        }
    }

    public sealed class Transform : Component
    {
        private Transform above;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 eulerAngles;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = eulerAngles };
            set => eulerAngles = value.eulerAngles;
        }

        // No rotation or scale lies between a parent and its children.
        public Vector3 position
        {
            get
            {
                if (above == null)
                {
                    return localPosition;
                }
                Vector3 origin = above.position;
                return new Vector3(origin.x + localPosition.x, origin.y + localPosition.y, origin.z + localPosition.z);
            }
        }

        // As in Unity, a new parent keeps the object where it is in the world.
        public Transform parent
        {
            get => above;
            set
            {
                Vector3 world = position;
                above?.children.Remove(this);
                above = value;
                value?.children.Add(this);
                Vector3 origin = value == null ? default(Vector3) : value.position;
                localPosition = new Vector3(world.x - origin.x, world.y - origin.y, world.z - origin.z);
            }
        }

        public int childCount => children.Count;

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = new Vector3(eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);
        }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Player.StartCoroutine(routine);
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal int resumeFrame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
