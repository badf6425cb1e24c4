// Stand-in for the Unity engine: the frame loop, 2D triggers and scene loading that the player drives.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        public static List<GameObject> objects = new List<GameObject>();
        public static string activeScene;
        internal static string nextScene;
        static List<(MonoBehaviour mb, double at, IEnumerator it)> waits = new List<(MonoBehaviour, double, IEnumerator)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static double time;

        public static void Reset()
        {
            objects.Clear();
            waits.Clear();
            touching.Clear();
            nextScene = activeScene = null;
            time = 0;
            Application.hasQuit = false;
        }

        public static void Load(string scene)
        {
            foreach (var o in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
            {
                Object.Destroy(o);
            }
            touching.Clear();
            activeScene = scene;
            scenes[scene]();
        }

        static void Wake()
        {
            foreach (var b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var b in Behaviours().Where(b => b.awoken && !b.started && b.enabled))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        public static void Frame()
        {
            Wake();
            foreach (var b in Behaviours().Where(b => b.started && b.enabled))
            {
                if (!b.gameObject.destroyed) Call(b, "Update");
            }
            Triggers();
            foreach (var w in waits.ToList().Where(w => w.at <= time + 1e-6))
            {
                waits.Remove(w);
                if (!w.mb.gameObject.destroyed) Step(w.mb, w.it);
            }
            time += Time.deltaTime;
            if (nextScene != null)
            {
                var scene = nextScene;
                nextScene = null;
                Load(scene);
                Wake();
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>
        /// Any two enabled colliders can trigger, with no Rigidbody2D needed. Unlike Unity, only
        /// enter is sent and never exit.
        /// </summary>
        static void Triggers()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    var d = a.transform.position - b.transform.position;
                    if (Mathf.Abs(d.x) >= (a.size.x + b.size.x) / 2 || Mathf.Abs(d.y) >= (a.size.y + b.size.y) / 2)
                    {
                        touching.Remove((a, b));
                    }
                    else if (touching.Add((a, b)))
                    {
                        Send(a.gameObject, b);
                        Send(b.gameObject, a);
                    }
                }
            }
        }

        static void Send(GameObject o, Collider2D other)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
            {
                Call(b, "OnTriggerEnter2D", other);
            }
        }

        internal static void Step(MonoBehaviour mb, IEnumerator it)
        {
            if (it.MoveNext())
            {
                waits.Add((mb, time + ((it.Current as WaitForSeconds)?.seconds ?? Time.deltaTime), it));
            }
        }

        internal static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60, unlike Unity, where it is the measured frame time.
        /// </summary>
        public static float deltaTime = 1 / 60f;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static bool hasQuit;

        public static void Quit()
        {
            hasQuit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.nextScene = sceneName;
        }
    }
}
