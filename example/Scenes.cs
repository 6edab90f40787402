// The host's part: the build list and each scene's objects, built in code as the editor would have
// saved them, with the scripts' fields set before Awake.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Position is the build index: Application.loadedLevel and LoadLevel(int) use it, Boot opens
    /// index 0, and the scenes array below must hold each scene's builder at the same position.
    /// </summary>
    public static readonly string[] buildList =
    {
        "splash", "startMenu", "selection", "levelSelectionOff", "loading", "mainOff", "levelSelection", "shop", "newShop"
    };

    static readonly Action[] scenes =
    {
        splash, startMenu, selection, levelSelect<LevelLockManagerOff>, loading, mainOff, levelSelect<LevelLockManager>, () => { }, () => { }
    };

    /// <summary>
    /// Spelled-out numbers that levelSelect joins into field names, OnStarsLevelOne to
    /// OnStarsLevelTen.
    /// </summary>
    static readonly string[] numbers = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten" };

    /// <summary>
    /// One text a vehicle, matched to Vehicle1 to Vehicle4 by position.
    /// </summary>
    static readonly string[] descriptions =
    {
        "Pickup: fast, light loads", "Van: quick in town", "Truck: heavy loads", "Trailer: the longest hauls"
    };

    /// <summary>
    /// Ten texts, one a level, paired by position with the levelTimes set in mainOff.
    /// </summary>
    static readonly string[] objectives =
    {
        "Deliver the logs to the sawmill", "Take the fuel tank to the gas station", "Bring the bricks to the building site",
        "Carry the sand to the harbour", "Deliver the milk to the dairy", "Take the pipes across the bridge",
        "Bring the cars to the showroom", "Carry the steel to the factory", "Deliver the food to the mountain town",
        "Take the crane to the port"
    };

    public static void build(int index)
    {
        // Host.open calls this after clearing the old scene and calls Awake on the new objects
        // only afterwards, so every field set in these builders is in place before Awake; an index
        // past the end of scenes throws.
        scenes[index]();
    }

    static GameObject make(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        // A destroyed parent counts as false, as null does, so the object is then made at the
        // root.
        if (parent)
        {
            gameObject.transform.parent = parent.transform;
        }
        // Only activeSelf is set; an object under an inactive parent is still inactive in the
        // hierarchy, so it is neither started, updated nor printed.
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// name1 to nameCount under parent.
    /// </summary>
    static GameObject[] many(string name, int count, GameObject parent = null, bool active = true)
    {
        // Numbering starts at 1: many("Star", 3, p) makes Star1, Star2 and Star3 under p.
        return Enumerable.Range(1, count).Select(number => make(name + number, parent, active)).ToArray();
    }

    static Text label(string name, GameObject parent, string text, bool active = true)
    {
        Text label = make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void splash()
    {
        make("Splash").AddComponent<SplashManager>();
    }

    static void startMenu()
    {
        GameObject canvas = make("Canvas");
        canvas.AddComponent<SocailManager>().loadingObject = make("Loading", canvas);
        make("Music").AddComponent<MusicManager>();
    }

    static void selection()
    {
        GameObject canvas = make("Canvas");
        SelectionManager manager = canvas.AddComponent<SelectionManager>();
        manager.animHand = make("HelpHand", canvas);
        // The vehicles are roots, not under the canvas; the loop below leaves only the first
        // vehicle and the first description active.
        manager.vehicles = many("Vehicle", 4);
        manager.descriptions = new GameObject[4];
        for (int a = 0; a < 4; a++)
        {
            manager.vehicles[a].SetActive(a == 0);
            manager.descriptions[a] = label("Description" + (a + 1), canvas, descriptions[a], a == 0).gameObject;
        }
        manager.levelName = "levelSelectionOff";
    }

    /// <summary>
    /// Three stars for each of the ten levels, and the buttons of levels two to ten, each with its
    /// lock as the second child.
    /// </summary>
    static void levelSelect<T>() where T : MonoBehaviour, new()
    {
        GameObject canvas = make("Canvas");
        T manager = canvas.AddComponent<T>();
        // Level one has no button, so there are nine slots: level a + 1 goes in buttons[a - 1],
        // e.g. Level2 in buttons[0].
        GameObject[] buttons = new GameObject[9];
        for (int a = 0; a < 10; a++)
        {
            if (a > 0)
            {
                buttons[a - 1] = make("Level" + (a + 1), canvas);
                buttons[a - 1].AddComponent<Button>();
                label("Label", buttons[a - 1], "Level " + (a + 1));
                // Made after the label, so the lock is the button's second child, GetChild(1).
                make("Lock", buttons[a - 1]);
            }
            // Found by name through reflection, so T must have public fields OnStarsLevelOne to
            // OnStarsLevelTen and buttons, else GetField gives null and SetValue throws; e.g. a =
            // 2 puts Level3Stars' Star1 to Star3, made switched off, in OnStarsLevelThree.
            typeof(T).GetField("OnStarsLevel" + numbers[a]).SetValue(manager, many("Star", 3, make("Level" + (a + 1) + "Stars", canvas), false));
        }
        typeof(T).GetField("buttons").SetValue(manager, buttons);
    }

    static void loading()
    {
        GameObject canvas = make("Canvas");
        LoadingManager manager = canvas.AddComponent<LoadingManager>();
        manager.loadingText = label("LoadingText", canvas, "Loading...");
        manager.loadingSlider = make("LoadingSlider", canvas).AddComponent<Slider>();
    }

    static void mainOff()
    {
        GameObject managers = make("Managers");
        // All four managers sit on one Managers object, and the references between them are set
        // both ways below.
        GameManager game = managers.AddComponent<GameManager>();
        TimeManager time = managers.AddComponent<TimeManager>();
        PlayerPositionManager positions = managers.AddComponent<PlayerPositionManager>();
        ZenviNia settings = managers.AddComponent<ZenviNia>();
        settings.levelObjectives = objectives;
        // Seconds a level, level one first; the tests watch level one's 120 count down.
        settings.levelTimes = new float[] { 120, 150, 180, 210, 240, 270, 300, 330, 360, 400 };
        game.mGameSim = settings;
        time.mGameSim = settings;
        game.mTimeManager = time;
        time.mGameManager = game;
        game.mPlayerPosManager = positions;
        positions.mGameManager = game;
        // On Managers itself, so the stub prints each play as "Managers plays ...".
        game.mAudioSource = managers.AddComponent<AudioSource>();
        game.bgMusic = new AudioClip { name = "bgMusic" };
        game.levelCompleteSound = new AudioClip { name = "levelCompleteSound" };
        game.dayTime = new Material { name = "day" };
        game.nightTime = new Material { name = "night" };

        GameObject player = make("Player");
        // The four trucks are children of Player; TruckSwitchManager's Awake keeps only the
        // selected one on.
        player.AddComponent<TruckSwitchManager>().trucks = many("Truck", 4, player);
        positions.playerHolder = player;
        positions.playerPositions = many("Start", 10, make("StartPoints"));
        for (int a = 0; a < 10; a++)
        {
            // Start a sits at z = 100 × a, e.g. Start3 at (0, 0, 300); a nonzero position also
            // shows on the screen.
            positions.playerPositions[a].transform.position = new Vector3(0, 0, 100 * (a + 1));
        }
        positions.levelItems = many("Items", 10, make("LevelItems"));
        positions.blockOut = make("BlockOut");

        GameObject canvas = make("Canvas");
        game.objectiveMenu = make("ObjectivePanel", canvas);
        game.objText = label("ObjectiveText", game.objectiveMenu, "");
        game.levelNumberText = label("LevelNumberText", game.objectiveMenu, "");
        time.timeText = label("TimeText", canvas, "00:00:00");
        game.pauseMenu = make("PauseMenu", canvas);
        game.levelFailedMenu = make("LevelFailedMenu", canvas);
        game.timesUp = make("TimesUp", canvas);
        game.levelCompleteMenu = make("LevelCompleteMenu", canvas);
        game.cashEarn = label("CashEarned", game.levelCompleteMenu, "");
        game.onStars = many("Star", 3, game.levelCompleteMenu);
    }
}
