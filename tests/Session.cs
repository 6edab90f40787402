using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh: the scripts' statics and PlayerPrefs reset, the output
/// captured, and the scene opened as the program opens it.
/// </summary>
public abstract class Session
{
    protected readonly StringWriter output = new StringWriter();

    protected Session()
    {
        PlayerPrefs.DeleteAll();
        PlayerPositionManager.currentLevel = 0;
        PlayerPositionManager.isFirstTime = 0;
        TimeManager.isTimerPaused = true;
        TimeManager.maxTime = 120;
        TruckSwitchManager.SELECTED_TRUCK = 0;
        EvnSelectionManager.EVN_NUMBER = 0;
        MusicManager.instance = null;
        GameManager.isBannerCalled = 0;
        Console.SetOut(output);
    }

    protected string[] Open(string scene, params string[] lines)
    {
        Host.Boot(Scenes.buildList, Scenes.build, Array.IndexOf(Scenes.buildList, scene));
        Commands.Show();
        return Type(lines);
    }

    /// <summary>
    /// Types the lines as a player would, and gives the screen's lines, trimmed.
    /// </summary>
    protected string[] Type(params string[] lines)
    {
        foreach (string line in lines)
        {
            Commands.Run(line);
        }
        return Host.Screen().Split('\n').Select(line => line.Trim()).ToArray();
    }

    protected int Printed(string text)
    {
        return output.ToString().Split('\n').Count(line => line.Contains(text));
    }
}
