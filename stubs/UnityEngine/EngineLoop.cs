// Stand-in for the Unity engine's player loop, driven by the start program: it loads the scenes that the
// start program builds, sends mouse events, runs Start and Update and resumes coroutines by game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName;
        internal static List<GameObject> objects = new List<GameObject>();
        static List<(GameObject target, string message)> mouseEvents = new List<(GameObject, string)>();
        static List<(IEnumerator routine, double wakeAt)> routines = new List<(IEnumerator, double)>();
        static double time;
        static string pending;

        public static void Load(string sceneName)
        {
            if (!Scenes.ContainsKey(sceneName))
            {
                throw new ArgumentException("No scene is named " + sceneName);
            }
            pending = sceneName;
        }

        public static void PressKey()
        {
            Input.anyKeyDown = true;
        }

        // A mouse button press is a key press too, wherever the pointer is.
        public static void Mouse(GameObject target, string message)
        {
            mouseEvents.Add((target, message));
            if (message == "OnMouseDown")
            {
                PressKey();
            }
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach ((GameObject target, string message) in mouseEvents)
            {
                if (target.GetComponent<BoxCollider2D>()?.enabled == true)
                {
                    target.components.OfType<MonoBehaviour>().ToList().ForEach(behaviour => Call(behaviour, message));
                }
            }
            mouseEvents.Clear();
            StartNew();
            Behaviours().ForEach(behaviour => Call(behaviour, "Update"));
            // Frames add up float lengths, so a wait is over once it is within a rounding error.
            var due = routines.FindAll(entry => time + 1e-4 >= entry.wakeAt);
            routines.RemoveAll(due.Contains);
            due.ForEach(entry => Resume(entry.routine));
            Input.anyKeyDown = false;
            if (pending != null)
            {
                objects.Clear();
                routines.Clear();
                SceneName = pending;
                pending = null;
                Scenes[SceneName]();
                StartNew();
            }
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        static void StartNew()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(behaviour => behaviour.enabled).ToList();
        }

        /// <summary>
        /// Methods are invoked with no arguments and their return value is dropped. A Start
        /// declared to return IEnumerator therefore never runs its body here, whereas Unity runs
        /// such a Start as a coroutine.
        /// </summary>
        static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
