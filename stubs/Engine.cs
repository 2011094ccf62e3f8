// Stand-in for the Unity engine's player loop: it builds a scene through the builder registered
// for its name, runs frames with the keys held, resumes coroutines on scaled time and loads a
// scene at the end of the frame that asked for it. Static fields keep their values across loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Video;

namespace Stubs
{
    public static class Engine
    {
        /// <summary>One builder for each scene name; it creates the scene's objects.</summary>
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();

        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string Scene { get; private set; }

        /// <summary>How many scenes were loaded so far, a reload of the same scene included.</summary>
        public static int Loads { get; private set; }
        public static bool QuitRequested { get; internal set; }

        static readonly List<Component> components = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static string pending;
        static double time;
        static int frame;

        /// <summary>
        /// Sends OnDestroy to the old scene's behaviours, drops every object with its coroutines,
        /// builds the named scene, runs Awake.
        /// </summary>
        public static void Load(string scene)
        {
            if (!Builders.TryGetValue(scene, out var build))
            {
                throw new ArgumentException("no scene named " + scene);
            }
            foreach (var behaviour in awoken.ToList())
            {
                Send(behaviour, "OnDestroy");
            }
            Objects.Clear();
            components.Clear();
            coroutines.Clear();
            awoken.Clear();
            started.Clear();
            pending = null;
            Scene = scene;
            Loads++;
            build();
            foreach (var behaviour in Behaviours().Where(Active))
            {
                Awake(behaviour);
            }
        }

        /// <summary>
        /// One frame with these keys held: Start for the behaviours not started yet, Update for every
        /// active one, then the coroutines, then the scene load asked for during the frame.
        /// </summary>
        public static void Frame(IEnumerable<KeyCode> keys)
        {
            Input.before = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            Time.deltaTime = 1f / 60f * Time.timeScale;
            time += Time.deltaTime;
            frame++;
            foreach (var video in components.OfType<VideoPlayer>())
            {
                video.frame = video.gameObject.activeInHierarchy ? Math.Min(video.frame + 1, (long)video.frameCount) : -1;
            }
            var behaviours = Behaviours().ToList();
            StartPending();
            foreach (var behaviour in behaviours.Where(b => Active(b) && started.Contains(b)))
            {
                Send(behaviour, "Update");
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (!coroutine.done && frame >= coroutine.resumeFrame && time >= coroutine.resumeAt)
                {
                    Step(coroutine);
                }
            }
            coroutines.RemoveAll(c => c.done);
            if (pending != null)
            {
                Load(pending);
            }
        }

        /// <summary>Calls a public method on the scene's active behaviours, as a UI button or the pointer does.</summary>
        public static int Click(string method)
        {
            StartPending();
            int called = 0;
            foreach (var behaviour in Behaviours().Where(Active).ToList())
            {
                var found = behaviour.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
                if (found == null)
                {
                    continue;
                }
                var parameters = found.GetParameters();
                Invoke(behaviour, found, parameters.Length == 1 ? new object[] { new PointerEventData() } : null);
                called++;
            }
            return called;
        }

        internal static void Add(GameObject gameObject) => Objects.Add(gameObject);

        internal static void Add(Component component) => components.Add(component);

        internal static void RequestLoad(string scene) => pending = scene;

        internal static T Find<T>() where T : UnityEngine.Object =>
            components.OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeInHierarchy);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutine(IEnumerator routine)
        {
            foreach (var coroutine in coroutines.Where(c => c.routine == routine))
            {
                coroutine.done = true;
            }
        }

        internal static void StopInactiveCoroutines()
        {
            foreach (var coroutine in coroutines.Where(c => !Active(c.owner)))
            {
                coroutine.done = true;
            }
        }

        /// <summary>Start for every behaviour of an active object that has not started, before any Update.</summary>
        static void StartPending()
        {
            foreach (var behaviour in Behaviours().Where(b => Active(b) && !started.Contains(b)).ToList())
            {
                Awake(behaviour);
                started.Add(behaviour);
                Send(behaviour, "Start");
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>();

        static bool Active(MonoBehaviour behaviour) => behaviour.gameObject.activeInHierarchy;

        static void Awake(MonoBehaviour behaviour)
        {
            if (awoken.Add(behaviour))
            {
                Send(behaviour, "Awake");
            }
        }

        /// <summary>Runs a coroutine up to its next yield; an exception ends it and is logged.</summary>
        static void Step(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext())
                {
                    coroutine.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                coroutine.done = true;
                Debug.Log(e);
                return;
            }
            coroutine.resumeFrame = frame + 1;
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : time;
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                method = messages[key] = key.Item1.GetMethod(message,
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
            }
            if (method != null)
            {
                Invoke(behaviour, method, null);
            }
        }

        static void Invoke(MonoBehaviour behaviour, MethodInfo method, object[] arguments)
        {
            try
            {
                method.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}
