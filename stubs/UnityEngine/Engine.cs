// Stand-in for the Unity engine (not the engine): the engine's own part of running a scene. Load
// wakes and starts the scene's behaviours; each Frame moves time on by 1/60 s, steps the physics,
// runs Update on every active behaviour, then the coroutines. The host (example/) calls these.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static bool loaded;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double wakeAt;
            public bool stopped;
        }

        /// <summary>Forgets the scene and every engine setting, for a new scene.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            loaded = false;
            Time.frameCount = 0;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Input.mousePosition = Vector3.zero;
            AudioListener.volume = 1;
            Social.Clear();
        }

        /// <summary>Calls Awake on every active behaviour, then Start.</summary>
        public static void Load()
        {
            loaded = true;
            foreach (GameObject o in objects.ToList())
                Wake(o);
            StartBehaviours();
        }

        public static void Frame()
        {
            Time.frameCount++;
            Physics.Step(Time.deltaTime);
            StartBehaviours();
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                    Send(behaviour, "Update");
            foreach (Routine routine in routines.ToList())
            {
                if (routine.stopped || routine.frame >= Time.frameCount || Now + 1e-6 < routine.wakeAt)
                    continue;
                if (!Advance(routine))
                    routines.Remove(routine);
            }
        }

        /// <summary>The time, in double so that the wait of a coroutine ends on its frame.</summary>
        static double Now => Time.frameCount * (double)Time.deltaTime;

        /// <summary>Every behaviour in the scene, in the order they were made.</summary>
        public static IEnumerable<T> All<T>() => objects.SelectMany(o => o.components.OfType<T>());

        static List<MonoBehaviour> ActiveBehaviours() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void StartBehaviours()
        {
            foreach (MonoBehaviour behaviour in ActiveBehaviours())
                if (behaviour.awoken && !behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
        }

        internal static void Wake(GameObject root)
        {
            if (!loaded)
                return;
            foreach (GameObject o in root.Hierarchy().ToList())
                foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>().ToList())
                    if (!behaviour.awoken && o.activeInHierarchy)
                    {
                        behaviour.awoken = true;
                        Send(behaviour, "Awake");
                    }
        }

        /// <summary>Calls OnEnable on the behaviours that an activation shows.</summary>
        internal static void Enable(GameObject root)
        {
            if (!loaded)
                return;
            foreach (GameObject o in root.Hierarchy().Where(o => o.activeInHierarchy).ToList())
                foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour>().ToList())
                    Send(behaviour, "OnEnable");
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Advance(routine) && owner.gameObject.activeInHierarchy)
                routines.Add(routine);
        }

        static bool Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
                return false;
            routine.frame = Time.frameCount;
            routine.wakeAt = routine.body.Current is WaitForSeconds wait ? Now + wait.seconds : 0;
            return true;
        }

        internal static void StopCoroutines(GameObject root)
        {
            HashSet<GameObject> stopping = new HashSet<GameObject>(root.Hierarchy());
            foreach (Routine routine in routines.Where(r => stopping.Contains(r.owner.gameObject)).ToList())
            {
                routine.stopped = true;
                routines.Remove(routine);
            }
        }

        /// <summary>Calls the named message on a behaviour when its script has it, public or not.</summary>
        internal static void Send(Component target, string message, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(target, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
