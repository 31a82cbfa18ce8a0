// Stand-in for the Unity engine's objects and components: Unity cannot run here, so the scripts
// build against this plain replacement. Every GameObject made joins the loaded scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private bool destroyed;

        public virtual string name { get; set; }

        /// <summary>False for null and for a destroyed object, as in Unity.</summary>
        public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.destroyed; }

        /// <summary>Copies a GameObject, its state and its components, as "name(Clone)" at the given pose.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in source.components)
                if (!(component is Transform))
                    copy.Attach(component.Copy());
            return copy;
        }

        public static void Destroy(Object obj) { obj.End(); }

        internal virtual void End() { destroyed = true; }
    }

    public sealed class GameObject : Object
    {
        /// <summary>Stand-in only: the objects of the loaded scene, for Camera.allCameras and the host.</summary>
        public static readonly List<GameObject> sceneObjects = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            sceneObjects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

        /// <summary>Calls the named method, public or not, on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component is MonoBehaviour ? component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) : null;
                if (method != null)
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }

        internal override void End()
        {
            base.End();
            foreach (Component component in components)
                component.End();
            sceneObjects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        /// <summary>The old Unity form of the object's active state.</summary>
        public bool active { get { return gameObject.activeSelf; } set { gameObject.SetActive(value); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public class Texture : Object
    {
    }

    public class Camera : Behaviour
    {
        public float depth;

        /// <summary>The enabled cameras on active objects of the loaded scene.</summary>
        public static Camera[] allCameras
        {
            get
            {
                List<Camera> cameras = new List<Camera>();
                foreach (GameObject scene in GameObject.sceneObjects)
                {
                    Camera camera = scene.GetComponent<Camera>();
                    if (scene.activeSelf && camera && camera.enabled)
                        cameras.Add(camera);
                }
                return cameras.ToArray();
            }
        }

        public static Camera main { get { return Array.Find(allCameras, c => c.gameObject.tag == "MainCamera"); } }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        /// <summary>The transform's x and y as a fraction of the screen, plus the pixel inset.</summary>
        public Rect GetScreenRect()
        {
            return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y,
                pixelInset.width, pixelInset.height);
        }

        public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
    }
}
