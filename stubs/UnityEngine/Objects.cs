// A plain stand-in for the Unity engine: objects and components, with no physics, rendering, sound or animation clips.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static void Destroy(Object obj, float t = 0)
        {
            Engine.timers.Add((Time.clock + t, () =>
            {
                // Destroying a GameObject here takes only that object out of the scene, while
                // Unity destroys its children with it.
                if (obj is Component component) component.gameObject.components.Remove(component);
                else Engine.scene.Remove((GameObject)obj);
            }));
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Component
        {
            GameObject copy = new GameObject(original.gameObject.name + "(Clone)") { tag = original.gameObject.tag };
            copy.components.Clear();
            foreach (Component component in original.gameObject.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.parent = parent;
            return copy.GetComponent<T>();
        }

        public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(target);
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public static GameObject Find(string name) => Engine.scene.Find(o => o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invoking.Add((this, methodName));
            Engine.timers.Add((Time.clock + time, () =>
            {
                Engine.invoking.Remove((this, methodName));
                if (Engine.scene.Contains(gameObject)) Call(methodName);
            }));
        }

        public bool IsInvoking(string methodName) => Engine.invoking.Contains((this, methodName));

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            object[] parameters = method?.GetParameters().Length > 0 ? new[] { value } : null;
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, parameters, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; internal set; }

        public Vector3 position
        {
            // Positions here add parent offsets only, while Unity's also apply the parents'
            // rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => Engine.scene.Count(o => o.transform.parent == this);

        public void SetParent(Transform parent)
        {
            Vector3 world = position;
            this.parent = parent;
            position = world;
        }

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1;

        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public int GetInteger(string name) => (int)parameters.GetValueOrDefault(name, 0);
        public bool GetBool(string name) => (bool)parameters.GetValueOrDefault(name, false);
        public float GetFloat(string name) => (float)parameters.GetValueOrDefault(name, 0f);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;

        /// <summary>
        /// The force is added to velocity at once, while Unity's AddForce (ForceMode2D.Force)
        /// changes velocity by force times step time over mass during the physics step.
        /// </summary>
        public void AddForce(Vector2 force) => velocity += force;
        public void AddTorque(float torque) => angularVelocity += torque;
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public bool flipX, flipY;
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public Collision2D(GameObject gameObject) => this.gameObject = gameObject;

        public GameObject gameObject { get; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first Camera of any object is returned, enabled or not, while Unity's Camera.main is
        /// the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.scene.SelectMany(o => o.components).OfType<Camera>().FirstOrDefault();
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }

    public class Text : Behaviour
    {
    }
}
