// Stand-in for the Unity engine, so that the game's scripts run without it:
// the frame loop that the host runs, with time, input, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // a coroutine, or an Invoke when body is null
    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public string method;
        public float due;
        public int frame;
        public bool done;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static int frameCount;

        // a new world for the host: no objects, time 0, nothing pressed
        public static void Reset()
        {
            foreach (GameObject obj in objects.ToList())
            {
                Remove(obj);
            }
            toDestroy.Clear();
            frameCount = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.Reset();
            AudioListener.volume = 1;
            Application.quitRequested = false;
            SceneManager.pending = null;
            SceneManager.loadedScene = null;
        }

        // runs one frame of that many seconds
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();

            // Awake waits for the next Frame in this stub, while Unity calls it as soon as a
            // script is added to an active object.
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    behaviour.Call("Awake");
                }
            }
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                if (!behaviour.started && behaviour.awoken && Runs(behaviour))
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }

            // FixedUpdate runs exactly once per frame with the frame's deltaTime, where Unity runs
            // it zero or more times per frame at a fixed step.
            Run("FixedUpdate");
            foreach (Rigidbody body in Live<Rigidbody>())
            {
                if (!body.isKinematic)
                {
                    body.transform.position += body.velocity * Time.deltaTime;
                }
            }
            Run("Update");

            foreach (Routine routine in routines.ToList())
            {
                // a little slack, so that summed frame times reach the wait
                if (routine.done || routine.frame == frameCount || Time.time + 1e-4f < routine.due)
                {
                    continue;
                }
                if (routine.body == null)
                {
                    Drop(other => other == routine);
                    routine.owner.Call(routine.method);
                }
                else if (!Step(routine))
                {
                    Drop(other => other == routine);
                }
            }

            Run("LateUpdate");

            foreach (GameObject obj in toDestroy.OfType<GameObject>().ToList())
            {
                Remove(obj);
            }
            toDestroy.Clear();
            // Every object goes on a load here, whereas Unity keeps objects marked
            // DontDestroyOnLoad.
            if (SceneManager.pending != null)
            {
                foreach (GameObject obj in objects.ToList())
                {
                    Remove(obj);
                }
                SceneManager.loadedScene = SceneManager.pending;
                SceneManager.pending = null;
            }
        }

        // runs a coroutine to its next yield; false once it has ended
        internal static bool Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                return false;
            }
            routine.frame = frameCount;
            // Any yield other than WaitForSeconds resumes the next frame; Unity waits for a
            // yielded coroutine to finish, while here that coroutine is not run at all.
            routine.due = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            return true;
        }

        internal static void Drop(Predicate<Routine> match)
        {
            foreach (Routine routine in routines.Where(r => match(r)))
            {
                routine.done = true;
            }
            routines.RemoveAll(match);
        }

        // the parts of that kind on active objects
        static List<T> Live<T>()
        {
            return objects.Where(obj => obj.activeInHierarchy).SelectMany(obj => obj.components.OfType<T>()).ToList();
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        static void Run(string message)
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                if (behaviour.started && Runs(behaviour))
                {
                    behaviour.Call(message);
                }
            }
        }

        static void Remove(GameObject obj)
        {
            foreach (Transform child in obj.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
            obj.transform.parent?.children.Remove(obj.transform);
            obj.destroyed = true;
            obj.components.ForEach(component => component.destroyed = true);
            objects.Remove(obj);
            Drop(routine => routine.owner.gameObject == obj);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    // the host presses and releases named buttons
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static HashSet<string> pressed = new HashSet<string>();
        static HashSet<string> released = new HashSet<string>();
        static HashSet<string> down = new HashSet<string>();
        static HashSet<string> up = new HashSet<string>();

        public static void Press(string buttonName)
        {
            held.Add(buttonName);
            pressed.Add(buttonName);
        }

        public static void Release(string buttonName)
        {
            held.Remove(buttonName);
            released.Add(buttonName);
        }

        /// <summary>
        /// Any name counts as a button here, while Unity throws for a name not set up in its input
        /// settings.
        /// </summary>
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);

        internal static void NextFrame()
        {
            down = pressed;
            up = released;
            pressed = new HashSet<string>();
            released = new HashSet<string>();
        }

        internal static void Reset()
        {
            held.Clear();
            pressed.Clear();
            released.Clear();
            NextFrame();
        }
    }
}
