// The host's part: opens scene 0 of the build list and reads one command a line, as the player's
// presses and the level's triggers would come, printing the screen after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

Host.Boot(Scenes.buildList, Scenes.build, 0);
Commands.Show();
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}

public static class Commands
{
    /// <summary>
    /// "wait SECONDS", "prefs", or "NAME [ARG]": the public method NAME of a script in the open
    /// scene, called in a frame as its button or trigger would.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            if (words[0] == "wait")
            {
                Host.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
            }
            else if (words[0] == "prefs")
            {
                foreach (var pref in PlayerPrefs.values)
                {
                    Console.WriteLine(pref.Key + " = " + (pref.Value is string ? "\"" + pref.Value + "\"" : pref.Value));
                }
            }
            else
            {
                press(words[0], words.Skip(1).ToArray());
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("[error] " + line + ": " + e.Message);
        }
        Show();
    }

    /// <summary>
    /// Prints the screen as the engine shows it: a scene that has just opened is shown after its
    /// first frame, once Start has run.
    /// </summary>
    public static void Show()
    {
        if (Host.scripts(Host.objects).Any(script => !script.started && script.gameObject.activeInHierarchy))
        {
            Host.Frame(0);
        }
        Console.Write(Host.Screen());
    }

    static void press(string name, string[] words)
    {
        foreach (MonoBehaviour script in Host.scripts(Host.objects))
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method != null)
            {
                object[] arguments = method.GetParameters()
                    .Select((parameter, a) => Convert.ChangeType(words[a], parameter.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                Host.Frame(0, () =>
                {
                    object result = Host.invoke(script, method, arguments);
                    if (method.ReturnType != typeof(void))
                    {
                        Console.WriteLine("[returns] " + result);
                    }
                });
                return;
            }
        }
        Console.WriteLine("[error] no script in this scene has a public method " + name);
    }
}
