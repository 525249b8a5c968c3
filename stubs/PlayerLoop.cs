// Stand-in only, part of the Unity engine stand-in: the player loop that Unity runs. Scenes are
// registered in build order with a builder each (what a scene file would hold); a load runs the
// builder, then Awake. Each frame: Start, Update, due coroutines and Invokes, LateUpdate, then
// destroys and a pending load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public bool isInvoke, done;
            public int wakeFrame;
            public float wakeTime;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static int pendingLoad = -1, frameCount;
        static bool building;

        public const float frameTime = 0.02f;
        public static bool quitRequested;
        /// <summary>Stand-in only: how many scene loads have happened, for the host.</summary>
        public static int loadCount;

        /// <summary>Clears objects, scenes, routines, prefs, input and time.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear(); scenes.Clear(); routines.Clear(); toDestroy.Clear();
            pendingLoad = -1; frameCount = 0; quitRequested = false;
            PlayerPrefs.DeleteAll();
            Input.down.Clear(); Input.up.Clear(); Input.mouseHeld = false;
            Input.acceleration = Input.mousePosition = Vector3.zero;
            Time.timeScale = 1; Time.time = Time.deltaTime = 0;
            Application.loadedLevel = -1; Application.loadedLevelName = "";
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= scenes.Count) throw new UnityException("Scene not in the build: " + index);
            pendingLoad = index;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        public static void Load(string name)
        {
            pendingLoad = -1;
            loadCount++;
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.root.gameObject.keep) Kill(go);
            Application.loadedLevel = SceneIndex(name);
            Application.loadedLevelName = name;
            Build(scenes[Application.loadedLevel].build);
        }

        /// <summary>Runs a builder, then Awake for the active objects it made, in creation order.</summary>
        public static void Build(Action builder)
        {
            building = true;
            try { builder(); } finally { building = false; }
            foreach (GameObject go in objects.ToArray()) AwakeAll(go);
        }

        public static void Frame()
        {
            frameCount++;
            // Each frame advances a fixed 0.02 seconds times timeScale, unlike Unity, where
            // deltaTime is the measured frame duration; a time scale of 0 gives a delta of 0.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started) Call(b, "Update");
            foreach (Routine r in routines.ToArray())
                if (!r.done && frameCount >= r.wakeFrame && Time.time >= r.wakeTime - 1e-4f) Step(r);
            routines.RemoveAll(r => r.done);
            foreach (MonoBehaviour b in Behaviours())
                if (b.started) Call(b, "LateUpdate");
            Input.down.Clear(); Input.up.Clear();
            foreach (Object o in toDestroy.ToArray())
            {
                if (o is GameObject go) Kill(go);
                else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; StopRoutines(c as MonoBehaviour, true); }
            }
            toDestroy.Clear();
            if (pendingLoad >= 0) Load(scenes[pendingLoad].name);
        }

        /// <summary>Calls a script's method by name, whatever its access; a thrown exception is printed.</summary>
        public static void Call(Component c, string method, params object[] args)
        {
            MethodInfo m = Method(c.GetType(), method);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        /// <summary>A's collider enters trigger B: both are told.</summary>
        public static void Trigger(GameObject a, GameObject b)
        {
            Tell(b, "OnTriggerEnter", a.GetComponent<Collider>());
            Tell(a, "OnTriggerEnter", b.GetComponent<Collider>());
        }

        /// <summary>A and B collide: each is told of the other, with one contact point.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            Tell(a, "OnCollisionEnter", With(b));
            Tell(b, "OnCollisionEnter", With(a));
        }

        /// <summary>
        /// Every collision has a single contact at the other object's position, unlike Unity, which
        /// reports the real points of contact.
        /// </summary>
        static Collision With(GameObject other) =>
            new Collision { collider = other.GetComponent<Collider>(), contacts = new[] { new ContactPoint { point = other.transform.position } } };

        static void Tell(GameObject go, string message, object arg)
        {
            if (!go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Call(b, message, arg);
        }

        internal static MethodInfo Method(Type type, string name) =>
            type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(m => m.Name == name);

        internal static IEnumerable<GameObject> Live() => objects.Where(go => go.activeInHierarchy);

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject go in objects.ToArray())
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                    if (go.activeInHierarchy && b.enabled && !b.destroyed) yield return b;
        }

        /// <summary>Prints a script's exception, as Unity's console does.</summary>
        static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);

        internal static void AwakeNow(Component c)
        {
            if (building || !(c is MonoBehaviour b) || b.awoken) return;
            b.awoken = true;
            // Only Awake is called here. Unlike Unity, no OnEnable follows it, and this loop never
            // calls OnEnable, OnDisable or FixedUpdate.
            Call(b, "Awake");
        }

        static void AwakeAll(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) AwakeNow(c);
        }

        /// <summary>Activation wakes what was never awake; deactivation stops coroutines.</summary>
        internal static void ActiveChanged(GameObject go)
        {
            var subtree = new List<GameObject>();
            Collect(go.transform, subtree);
            foreach (GameObject g in subtree)
            {
                if (g.activeInHierarchy) AwakeAll(g);
                else foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>()) StopRoutines(b, false);
            }
        }

        static void Collect(Transform t, List<GameObject> into)
        {
            into.Add(t.gameObject);
            for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), into);
        }

        internal static void MarkForDestroy(Object o)
        {
            if (o != null && !toDestroy.Contains(o)) toDestroy.Add(o);
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            var subtree = new List<GameObject>();
            Collect(go.transform, subtree);
            go.transform.parent = null;
            foreach (GameObject g in subtree)
            {
                // Destroyed scripts get no OnDestroy call here, unlike in Unity.
                g.destroyed = true;
                objects.Remove(g);
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>()) StopRoutines(b, true);
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, bool isInvoke)
        {
            var r = new Routine { owner = owner, body = body, isInvoke = isInvoke };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        internal static void StopRoutines(MonoBehaviour owner, bool invokesToo)
        {
            foreach (Routine r in routines)
                if (r.owner == owner && (invokesToo || !r.isInvoke)) r.done = true;
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
        static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) { r.done = true; return; }
            }
            catch (Exception e) { r.done = true; Report(e); return; }
            r.wakeFrame = frameCount + 1;
            // Any yielded value other than WaitForSeconds waits one frame, so yielding another
            // coroutine does not wait for it to finish, as it does in Unity.
            r.wakeTime = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }
    }
}
