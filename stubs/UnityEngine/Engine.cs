/*
 * Stand-in for the Unity engine's own part, which Unity runs itself: the scene's objects, the frame
 * loop (Time, Start, Update, coroutines), the keyboard (Input, KeyCode) and scene loading (SceneManager).
 * Engine has no counterpart in Unity; the example program and the tests drive the game through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        /// <summary>Empties the scene, as opening another one does.</summary>
        public static void NewScene()
        {
            scene.Clear();
            SceneManager.LoadedScene = null;
        }

        /// <summary>One frame: Start for new active behaviours, Update for all, then coroutines; keyDown is held for this frame.</summary>
        public static void RunFrame(float deltaTime, KeyCode? keyDown = null)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.keyDown = keyDown;
            foreach (var behaviour in ActiveBehaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in ActiveBehaviours().Where(b => b.started))
            {
                Call(behaviour, "Update");
            }
            foreach (var behaviour in ActiveBehaviours())
            {
                behaviour.ResumeCoroutines();
            }
            Input.keyDown = null;
        }

        static MonoBehaviour[] ActiveBehaviours()
        {
            return Object.FindObjectsOfType<MonoBehaviour>();
        }

        /// <summary>Calls a parameterless method by name, private ones included, declared in the behaviour's class or a base class.</summary>
        internal static void Call(MonoBehaviour behaviour, string methodName)
        {
            for (var type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static KeyCode? keyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return keyDown == key;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene last asked for; scenes are not written, so nothing else changes.</summary>
        public static string LoadedScene { get; internal set; }

        public static void LoadScene(string sceneName)
        {
            LoadedScene = sceneName;
        }
    }
}
