// Stand-in for the Unity engine, which no registry serves: the host's loop that loads the scenes of
// the build list and runs the scripts' frames. Not part of the engine's own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// A power of two, so that whole seconds of frames add up exactly.
        /// </summary>
        public const float frameTime = 1f / 64;
        public static bool quit;

        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public float left;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static string[] buildList;
        static Action<int> buildScene;
        static int pendingLoad = -1;

        /// <summary>
        /// Starts the engine afresh, as a new run of the program, with the first scene open.
        /// PlayerPrefs are left as they are.
        /// </summary>
        public static void Boot(string[] scenes, Action<int> build, int first)
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                Object.Destroy(gameObject);
            }
            timers.Clear();
            coroutines.Clear();
            operations.Clear();
            pendingLoad = -1;
            Time.timeScale = 1;
            quit = false;
            buildList = scenes;
            buildScene = build;
            open(first);
        }

        /// <summary>
        /// Names match case-insensitively; an unknown name logs an error and gives -1.
        /// </summary>
        internal static int sceneIndex(string name)
        {
            int index = Array.FindIndex(buildList, scene => string.Equals(scene, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                Console.WriteLine("[error] scene '" + name + "' is not in the build list");
            }
            return index;
        }

        /// <summary>
        /// The scene opens at the end of this frame.
        /// </summary>
        internal static void load(int index)
        {
            if (index >= 0)
            {
                pendingLoad = index;
            }
        }

        static void open(int index)
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject && gameObject.transform.parent == null && !gameObject.kept)
                {
                    Object.Destroy(gameObject);
                }
            }
            Application.loadedLevel = index;
            // Each scene brings its own render settings, and these scenes set no skybox.
            RenderSettings.sky = null;
            Console.WriteLine("[scene] " + buildList[index] + " opens");
            int first = objects.Count;
            buildScene(index);
            foreach (MonoBehaviour script in scripts(objects.Skip(first)))
            {
                call(script, "Awake");
            }
        }

        internal static List<MonoBehaviour> scripts(IEnumerable<GameObject> gameObjects)
        {
            return gameObjects.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList();
        }

        /// <summary>
        /// One frame of the given real time: operations move on, Start where due, the input (a button
        /// press), Update, Invoke timers and coroutines, then the scene load asked for in the frame.
        /// </summary>
        public static void Frame(float seconds, Action input = null)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (AsyncOperation operation in operations.ToArray())
            {
                if (operation.progress >= 0.9f && operation.allowSceneActivation)
                {
                    operations.Remove(operation);
                    operation.progress = 1;
                    load(operation.scene);
                }
                else
                {
                    operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
                }
            }
            List<MonoBehaviour> running = scripts(objects.Where(gameObject => gameObject.activeInHierarchy));
            foreach (MonoBehaviour script in running.Where(script => !script.started))
            {
                script.started = true;
                call(script, "Start");
            }
            input?.Invoke();
            foreach (MonoBehaviour script in running)
            {
                if (script && script.gameObject.activeInHierarchy)
                {
                    call(script, "Update");
                }
            }
            foreach (Timer timer in timers.ToArray())
            {
                timer.left -= Time.deltaTime;
                if (timer.left <= 0 || !timer.owner)
                {
                    timers.Remove(timer);
                    if (timer.owner)
                    {
                        call(timer.owner, timer.method);
                    }
                }
            }
            foreach ((MonoBehaviour owner, IEnumerator routine) coroutine in coroutines.ToArray())
            {
                bool waiting = coroutine.routine.Current is AsyncOperation operation && operation.progress < 1;
                if (!coroutine.owner || !waiting && !step(coroutine.routine))
                {
                    coroutines.Remove(coroutine);
                }
            }
            if (pendingLoad >= 0)
            {
                int index = pendingLoad;
                pendingLoad = -1;
                open(index);
            }
        }

        /// <summary>
        /// Lets that much real time pass, in frames of frameTime.
        /// </summary>
        public static void Wait(float seconds)
        {
            while (seconds > 0 && !quit)
            {
                float frame = Math.Min(frameTime, seconds);
                Frame(frame);
                seconds -= frame;
            }
        }

        static void call(MonoBehaviour script, string method)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                invoke(script, info, null);
            }
        }

        /// <summary>
        /// An exception from a script is logged and the frame goes on, as in the engine.
        /// </summary>
        internal static object invoke(MonoBehaviour script, MethodInfo method, object[] arguments)
        {
            try
            {
                return method.Invoke(script, arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("[exception] " + script.GetType().Name + "." + method.Name + ": " + e.InnerException.Message);
                return null;
            }
        }

        internal static bool step(IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine("[exception] coroutine: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// The scene's name, the time scale and the skybox, then each object active in the hierarchy
        /// with its text, slider value, button flag and position where it has them.
        /// </summary>
        public static string Screen()
        {
            StringBuilder screen = new StringBuilder();
            screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "== {0} | time scale {1} | skybox {2}",
                buildList[Application.loadedLevel], Time.timeScale, RenderSettings.sky ? RenderSettings.sky.name : "none"));
            foreach (GameObject gameObject in objects.Where(gameObject => gameObject.transform.parent == null))
            {
                describe(gameObject, "", screen);
            }
            return screen.ToString();
        }

        static void describe(GameObject gameObject, string indent, StringBuilder screen)
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
            screen.Append(indent).Append(gameObject.name);
            Text text = gameObject.GetComponent<Text>();
            Slider slider = gameObject.GetComponent<Slider>();
            Button button = gameObject.GetComponent<Button>();
            if (text)
            {
                screen.Append(" text \"" + text.text + "\"");
            }
            if (slider)
            {
                screen.Append(" value " + slider.value.ToString(CultureInfo.InvariantCulture));
            }
            if (button)
            {
                screen.Append(" interactable " + button.interactable);
            }
            if (!gameObject.transform.position.Equals(default(Vector3)))
            {
                screen.Append(" position " + gameObject.transform.position);
            }
            screen.AppendLine();
            foreach (Transform child in gameObject.transform.children)
            {
                describe(child.gameObject, indent + "  ", screen);
            }
        }
    }
}
