// Stand-in for the Unity engine, which no registry serves: values, assets and the engine's static
// services, with only what the scripts call. What the engine would show or play, it prints.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            // Prints the shortest form, such as (0, 0, 300), where Unity prints fixed decimals.
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
    }

    /// <summary>
    /// Empty in this stub, unlike Unity's Color, which holds r, g, b and a.
    /// </summary>
    public struct Color
    {
    }

    /// <summary>
    /// Made with new and no arguments in this stub, whereas Unity's Material constructors need a
    /// shader or another material.
    /// </summary>
    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("[audio] " + gameObject.name + " plays " + (clip ? clip.name : "nothing"));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("[log] " + message);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// The frame's time multiplied by timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class RenderSettings
    {
        internal static Material sky;

        public static Material skybox
        {
            get { return sky; }
            set
            {
                sky = value;
                Console.WriteLine("[skybox] " + (value ? value.name : "none"));
            }
        }
    }

    /// <summary>
    /// Kept in memory for the run of the program.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public class AsyncOperation
    {
        internal int scene;

        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Application
    {
        /// <summary>
        /// The build index of the open scene.
        /// </summary>
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            Host.load(Host.sceneIndex(name));
        }

        public static void LoadLevel(int index)
        {
            Host.load(index);
        }

        /// <summary>
        /// Null for a scene that is not in the build list.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            int index = Host.sceneIndex(name);
            if (index < 0)
            {
                return null;
            }
            AsyncOperation operation = new AsyncOperation { scene = index };
            Host.operations.Add(operation);
            return operation;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[url] opens " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("[quit]");
            Host.quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        /// <summary>
        /// A plain field in this stub, never clamped as Unity's Slider.value is to its minimum and
        /// maximum.
        /// </summary>
        public float value;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
