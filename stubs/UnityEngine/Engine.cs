// Stands in for the Unity engine: the player loop, scene loading and time, run by a host program.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// What Unity's player does each frame. The host sets sceneLoader, which builds scene n, and
    /// calls Step with its delta time.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        static Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();

        public static Action<int> sceneLoader;

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Input.BeginFrame();
            components.RemoveAll(c => c.destroyed);
            AwakeAll();
            Run("Start");
            // FixedUpdate runs exactly once per Step, with the frame's delta time. Unity instead
            // runs it zero or more times per frame at a fixed timestep. Bodies then only move by
            // their velocity, with no gravity and no collisions.
            Run("FixedUpdate");
            foreach (Component c in components.ToArray())
            {
                Rigidbody body = c as Rigidbody;
                if (body != null && !body.isKinematic && body.gameObject.activeInHierarchy)
                {
                    body.position += body.velocity * deltaTime;
                }
            }
            Run("Update");
        }

        // Destroys every object, kept ones too, so that a host can build a scene from nothing.
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Object.Destroy(go);
            }
        }

        internal static void AwakeAll()
        {
            foreach (Component c in components.ToArray())
            {
                if (!c.awake && !c.destroyed && c.gameObject.activeInHierarchy)
                {
                    c.awake = true;
                    Invoke(c, "Awake", null);
                }
            }
        }

        internal static void Broadcast(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                if (Runs(c))
                {
                    Invoke(c, methodName, value);
                }
            }
        }

        static bool Runs(Component c)
        {
            Behaviour b = c as Behaviour;
            return b is MonoBehaviour && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void Run(string methodName)
        {
            bool start = methodName == "Start";
            foreach (Component c in components.ToArray())
            {
                if (c.awake && Runs(c) && c.started != start)
                {
                    c.started = true;
                    Invoke(c, methodName, null);
                }
            }
        }

        internal static void Invoke(Component target, string methodName, object value)
        {
            Type type = target.GetType();
            string key = type.FullName + "." + methodName;
            MethodInfo method;
            if (!_methods.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == methodName && m.GetParameters().Length <= 1)
                        {
                            method = m;
                        }
                    }
                }
                _methods[key] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                // An exception thrown in a message is rethrown to the host, which stops the run.
                // Unity instead logs it and goes on with the frame.
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        public static int loadedLevel;

        /// <summary>Set by Quit for the host to read; the process is not ended.</summary>
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.transform.parent == null && !go.kept && !go.destroyed)
                {
                    Object.Destroy(go);
                }
            }
            Engine.sceneLoader(index);
            Engine.AwakeAll();
            Engine.Broadcast("OnLevelWasLoaded", index);
        }
    }
}
