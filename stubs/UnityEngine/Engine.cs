// Stand-in for the game engine's player loop (the engine is not rebuilt here). The host registers
// a builder for each scene, loads one, and runs frames: a fixed step of 0.02 s times
// Time.timeScale, in which each script gets Start once, then FixedUpdate, Update, its due
// coroutines and OnGUI, found by name as the engine finds them. Contacts, keys, clicks and typing
// come from the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;

        /// <summary>The objects of the loaded scene.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>Sounds played and addresses opened, for the host to show and clear.</summary>
        public static readonly List<string> sounds = new List<string>();
        public static readonly List<string> urls = new List<string>();

        /// <summary>Where PlayerPrefs keeps its values.</summary>
        public static string prefsFile = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Pinball", "PlayerPrefs.txt");

        public static string scene;
        internal static int frame;
        internal static double time;
        internal static string nextLevel;

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        /// <summary>Drops the scene and its coroutines, builds the named one and plays its first
        /// frame. Statics stay.</summary>
        public static void Load(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action build)) throw new ArgumentException("No scene is named " + sceneName);
            objects.Clear();
            coroutines.Clear();
            GUI.drawn.Clear();
            scene = sceneName;
            build();
            Frame();
        }

        /// <summary>The object of this name, active or not.</summary>
        public static GameObject Find(string name)
        {
            return objects.Find(o => o.name == name);
        }

        public static void Frame()
        {
            frame++;
            time += step * Time.timeScale;
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started) continue;
                script.started = true;
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in Scripts()) Send(script, "FixedUpdate");
            foreach (MonoBehaviour script in Scripts()) Send(script, "Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.steppedFrame < frame && time >= coroutine.resumeAt - 1e-6) Step(coroutine);
            }
            // Host input gets a pass of its own, as an input event does, before the pass that
            // is drawn.
            for (int pass = GUI.input ? 2 : 1; pass > 0; pass--)
            {
                GUI.Begin();
                foreach (MonoBehaviour script in Scripts()) Send(script, "OnGUI");
                GUI.End();
            }
            Input.EndFrame();
            if (nextLevel != null)
            {
                string level = nextLevel;
                nextLevel = null;
                Load(level);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame();
        }

        /// <summary>Sends a message (such as OnTriggerEnter) to each script of an active object.</summary>
        public static void Send(GameObject target, string message, object argument)
        {
            if (!target.active) return;
            foreach (Component component in target.Components)
                if (component is MonoBehaviour script && script.enabled) Send(script, message, argument);
        }

        /// <summary>OnApplicationQuit to every script of the scene.</summary>
        public static void Quit()
        {
            foreach (GameObject o in objects.ToArray())
                foreach (Component component in o.Components)
                    if (component is MonoBehaviour script) Send(script, "OnApplicationQuit");
        }

        /// <summary>A new start: no scene, time 0, no keys, the default platform and screen.</summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            sounds.Clear();
            urls.Clear();
            scene = nextLevel = null;
            frame = 0;
            time = 0;
            Time.timeScale = 1f;
            Input.Reset();
            Application.platform = RuntimePlatform.OSXPlayer;
            Screen.SetResolution(400, 600, false);
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            foreach (GameObject o in objects.ToArray())
                foreach (Component component in o.Components)
                    if (component is MonoBehaviour script && script.enabled && o.active) yield return script;
        }

        /// <summary>Calls the script's method of that name if it has one; a returned enumerator
        /// runs as a coroutine. An error is printed and the frame goes on, as in the engine.</summary>
        static void Send(MonoBehaviour script, string message, params object[] arguments)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null) return;
            try
            {
                object result = method.Invoke(script, method.GetParameters().Length == 0 ? null : arguments);
                if (result is IEnumerator routine) StartCoroutine(script, routine);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{script.GetType().Name}.{message}: {e.InnerException}");
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        /// <summary>Runs the coroutine to its next yield: null waits a frame, WaitForSeconds that
        /// much game time, and a WWW until its answer is in.</summary>
        static void Step(Coroutine coroutine)
        {
            coroutine.steppedFrame = frame;
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"{coroutine.owner.GetType().Name} coroutine: {e}");
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(coroutine);
                return;
            }
            object wait = coroutine.routine.Current;
            coroutine.resumeAt = wait is WaitForSeconds seconds ? time + seconds.seconds : time;
            if (wait is WWW request) request.Wait();
        }
    }
}
