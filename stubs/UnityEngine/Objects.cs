/*
 * Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Transform,
 * MonoBehaviour, Camera, SpriteRenderer, AudioClip, coroutines, UI.Text, Events.UnityAction):
 * only the members that the game, the example and the tests call. There is no renderer: a SpriteRenderer
 * keeps its colour, a Camera maps world points onto its orthographic view.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>The components of type T on the scene's active objects, in the order they were made.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static void Destroy(Object obj)
        {
            Engine.scene.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; } = new Transform();

        /// <summary>The first active object of that name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.scene.Find(o => o.activeSelf && o.name == name);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method of that name on each behaviour of this object, as the engine does for input messages.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(behaviour, methodName);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.components.OfType<T>().FirstOrDefault();
        }
    }

    /// <summary>Objects have no parents here, so an object's local position is its position.</summary>
    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public Vector3 localPosition
        {
            get => position;
            set => position = value;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the routine to its first yield now; the frame loop resumes it at the end of each frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            if (routine.MoveNext())
            {
                coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            coroutines.Remove(routine);
        }

        internal void ResumeCoroutines()
        {
            foreach (var coroutine in coroutines.ToArray())
            {
                if (!coroutine.routine.MoveNext())
                {
                    coroutines.Remove(coroutine);
                }
            }
        }
    }

    public sealed class Coroutine
    {
        internal readonly IEnumerator routine;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float aspect = 1;

        /// <summary>The scene's camera.</summary>
        public static Camera main => FindObjectOfType<Camera>();

        /// <summary>Maps the orthographic view around the camera onto 0..1 in x and y.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3((position.x - centre.x) / (2 * orthographicSize * aspect) + 0.5f,
                (position.y - centre.y) / (2 * orthographicSize) + 0.5f, position.z - centre.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    public class AudioClip : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}
