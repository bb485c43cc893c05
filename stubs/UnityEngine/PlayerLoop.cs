// Stand-in for the Unity engine (not Unity's code): time, coroutines and the player loop. The start
// and the tests drive the loop with Run; a frame calls Awake, then Start, then Update, then the
// coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static float frameTime;
        public static float timeScale = 1;
        public static float deltaTime => frameTime * timeScale;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;
    }

    public static class PlayerLoop
    {
        public const float FrameTime = 1f / 60;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();

        /// <summary>
        /// Runs frames of FrameTime for the given unscaled seconds, calling afterFrame after each.
        /// </summary>
        public static void Run(float seconds, System.Action afterFrame = null)
        {
            for (int i = (int)System.Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Frame();
                afterFrame?.Invoke();
            }
        }

        public static void Frame()
        {
            Time.frameTime = FrameTime;
            foreach (MonoBehaviour s in scripts.ToArray())
            {
                if (s.awoken || s == null) continue;
                s.awoken = true;
                Call(s, "Awake");
            }
            foreach (MonoBehaviour s in scripts.ToArray())
            {
                if (s.started || s == null) continue;
                s.started = true;
                Call(s, "Start");
            }
            foreach (MonoBehaviour s in scripts.ToArray())
                if (s.started && s != null && s.gameObject.activeSelf) Call(s, "Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner == null) coroutines.Remove(c);
                else if ((c.wait -= Time.deltaTime) <= 0.0001f) Step(c);
            }
            foreach (GameObject go in new List<GameObject>(doomed.Keys))
                if ((doomed[go] -= Time.deltaTime) <= 0) Remove(go);
        }

        /// <summary>
        /// Destroys every object, those kept on load too, and sets time running again.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Remove(go);
            Time.timeScale = 1;
        }

        internal static void LoadScene()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.keptOnLoad) Remove(go);
        }

        internal static void Add(GameObject go) => objects.Add(go);

        internal static void AddScript(MonoBehaviour s) => scripts.Add(s);

        internal static void Remove(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
            scripts.RemoveAll(s => s.gameObject == null);
            coroutines.RemoveAll(c => c.owner == null);
            doomed.Remove(go);
        }

        internal static void DestroyLater(GameObject go, float seconds) => doomed[go] = seconds;

        internal static GameObject Find(string name) => objects.Find(go => go.name == name);

        internal static void StopCoroutine(Coroutine c) => coroutines.Remove(c);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>
        /// Runs the iterator up to its next yield; a WaitForSeconds holds it for that scaled time,
        /// anything else for one frame.
        /// </summary>
        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) coroutines.Remove(c);
            else c.wait = c.routine.Current is WaitForSeconds w ? w.seconds : 0;
        }

        static void Call(MonoBehaviour s, string method)
        {
            s.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.Invoke(s, null);
        }
    }
}
