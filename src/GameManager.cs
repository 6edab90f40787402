/*
 * Drives one level's session. On load it resets the time scale and menus and shows the current
 * level's objective, with the countdown paused. It then reacts to UI and gameplay calls for pause,
 * resume, time-up, failure and completion. Completing a level awards cash, gets a 1–3 star rating
 * from TimeManager, shows it and stores it under a per-level PlayerPrefs key. Moving on writes the
 * next level's unlock flag, advances the static PlayerPositionManager.currentLevel and loads the
 * "loading" scene. Pause, objective and time-up screens work through Time.timeScale and the shared
 * static TimeManager.isTimerPaused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Static, so it outlives scene loads; backToMain resets it to 0.
    /// </summary>
    public static int isBannerCalled = 0;

    public Text levelNumberText;
    public Material dayTime;
    public Material nightTime;
    public ZenviNia mGameSim;
    public AudioSource mAudioSource;
    public AudioClip bgMusic, levelCompleteSound;

    /// <summary>
    /// Set by levelComplete and then read by savingStartToPrefs, so it must be assigned before that
    /// call.
    /// </summary>
    int starsRecieved;
    public GameObject[] onStars;
    public TimeManager mTimeManager;
    /// <summary>
    /// Set only by levelComplete; once it is true, oppnentWon no longer slows the game.
    /// </summary>
    bool isPlayerReached;
    public PlayerPositionManager mPlayerPosManager;
    public Text cashEarn;

    /// <summary>
    /// Copy of Kaizen.PLAYER_CASH taken in Awake; cashEarned adds to this copy and saves it under
    /// "PLAYER_CASH".
    /// </summary>
    int PLAYER_CASH;
    public GameObject pauseMenu, levelFailedMenu, levelCompleteMenu, timesUp,objectiveMenu ;
    public Text objText;


    void Awake()
    {
        PLAYER_CASH = Kaizen.PLAYER_CASH;
        // Time.timeScale survives scene loads, and pause, fail and time-up leave it at 0.1, so a
        // reloaded level would otherwise start slowed.
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);
        objectiveMenu.SetActive(false);
        timesUp.SetActive(false);
        isPlayerReached = false;
        // Runs in Awake so the objective and "Level N" texts are filled before Start opens the
        // objective panel.
        objectiveSetter(PlayerPositionManager.currentLevel);
    }




    void Start()
    {
        hideOnStars();
        // Opening the objectives sets TimeManager.isTimerPaused, so the countdown stays frozen
        // until hideObjective is called.
        showObjectives();

        mAudioSource.clip = bgMusic;
        mAudioSource.Play();

    }

    public void nowItsDay()
    {
        RenderSettings.skybox = dayTime;
    }
    public void notItsNight()
    {
        RenderSettings.skybox = nightTime;
    }


    public void showObjectives()
    {
        objectiveMenu.SetActive(true);
        TimeManager.isTimerPaused = true;

    }
    public void readForGame()
    {
        Time.timeScale = 1.0f;
        hideObjective();
    }
    public void hideObjective()
    {
        objectiveMenu.SetActive(false);
        Time.timeScale = 1.0f;
        // Clearing the shared flag is what lets TimeManager.Update start counting down.
        TimeManager.isTimerPaused = false;
    }


    public void pauseGame()
    {
        pauseMenu.SetActive(true);
        // The game is slowed to a tenth, not stopped; the countdown is halted by isTimerPaused,
        // not by the time scale.
        Time.timeScale = 0.1f;
        TimeManager.isTimerPaused = true;

    }

    public void resumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
        TimeManager.isTimerPaused = false;
    }

    public void restartGame()
    {
        // Goes through the "loading" scene without changing currentLevel, so the same level starts
        // again.
        Application.LoadLevel("loading");
    }

    public void timesUpNow()
    {
        // Unlike pauseGame, this does not set isTimerPaused; TimeManager's isCalledOnce guard
        // keeps this method from running twice.
        timesUp.SetActive(true);
        Kaizen.Ads.ShowLevelFailedAd();
        Time.timeScale = 0.1f;
    }
    public void levelFailed()
    {
        levelFailedMenu.SetActive(true);
        Kaizen.Ads.ShowLevelFailedAd();
        Time.timeScale = 0.1f;
    }
    public void oppnentWon()
    {
        // Slows the game to 0.3 only if levelComplete has not already run.
        if (!isPlayerReached)
        {
            Time.timeScale = 0.3f;
        }

    }
    public void levelComplete()
    {
        levelCompleteMenu.SetActive(true);
        // The level index picks the reward; for example, index 2 adds 3000 to the cash copy.
        cashEarned(PlayerPositionManager.currentLevel);
        isPlayerReached = true;
        // givingStars rates the remaining time as 3, 2 or 1. The value is stored before
        // savingStartToPrefs reads it.
        starsRecieved = mTimeManager.givingStars();
        showOnStars(starsRecieved);
        savingStartToPrefs(PlayerPositionManager.currentLevel);
        Kaizen.Ads.ShowLevelCompleteAd();
    }

    public void playLevelCompleteSounds()
    {
        mAudioSource.clip = levelCompleteSound;
        mAudioSource.Play();
    }



    /// <summary>
    /// Turns on the first number entries of onStars; since givingStars returns up to 3, onStars
    /// needs at least three entries.
    /// </summary>
    void showOnStars(int number)
    {
        for (int a = 0; a < number; a++)
        {
            onStars[a].SetActive(true);
        }
    }

    void hideOnStars()
    {
        for (int a = 0; a < onStars.Length; a++)
        {
            onStars[a].SetActive(false);
        }
    }

    void savingStartToPrefs(int number)
    {
        // Indexes 0–9 map to "levelOneStars" … "levelTenStars", the keys both level-select screens
        // read; any other index saves nothing. Each completion overwrites the stored count, even
        // with a lower one.
        switch (number)
        {
            case 0:
                PlayerPrefs.SetInt("levelOneStars", starsRecieved);
                break;
            case 1:
                PlayerPrefs.SetInt("levelTwoStars", starsRecieved);
                break;

            case 2:
                PlayerPrefs.SetInt("levelThreeStars", starsRecieved);
                break;
            case 3:
                PlayerPrefs.SetInt("levelFourStars", starsRecieved);
                break;
            case 4:
                PlayerPrefs.SetInt("levelFiveStars", starsRecieved);
                break;
            case 5:
                PlayerPrefs.SetInt("levelSixStars", starsRecieved);
                break;
            case 6:
                PlayerPrefs.SetInt("levelSevenStars", starsRecieved);
                break;
            case 7:
                PlayerPrefs.SetInt("levelEightStars", starsRecieved);
                break;

            case 8:
                PlayerPrefs.SetInt("levelNineStars", starsRecieved);
                break;
            case 9:
                PlayerPrefs.SetInt("levelTenStars", starsRecieved);
                break;
        }

    }

    void objectiveSetter(int number)
    {
        // Index n shows mGameSim.levelObjectives[n] for n from 0 to 9; other values leave objText
        // unchanged.
        switch (number)
        {
            case 0:
                objText.text = mGameSim.levelObjectives[0];
                break;
            case 1:
                objText.text = mGameSim.levelObjectives[1];
                break;

            case 2:
                objText.text = mGameSim.levelObjectives[2];
                break;
            case 3:
                objText.text = mGameSim.levelObjectives[3];
                break;
            case 4:
                objText.text = mGameSim.levelObjectives[4];
                break;
            case 5:
                objText.text = mGameSim.levelObjectives[5];
                break;
            case 6:
                objText.text = mGameSim.levelObjectives[6];
                break;
            case 7:
                objText.text = mGameSim.levelObjectives[7];
                break;

            case 8:
                objText.text = mGameSim.levelObjectives[8];
                break;
            case 9:
                objText.text = mGameSim.levelObjectives[9];
                break;
        }
        // The display is one-based: currentLevel 0 shows "Level 1".
        levelNumberText.text = "Level " +(number + 1);
    }



    void unlockLevels(int number)
    {
        // Completing index n sets the "o"-prefixed flag of the following level (index 0 writes
        // "olevelTwo"). These are the keys LevelLockManagerOff reads. Index 9 and above set
        // nothing.
        switch (number)
        {
            case 0:
                PlayerPrefs.SetInt("olevelTwo", 1);
                break;
            case 1:
                PlayerPrefs.SetInt("olevelThere", 1);
                break;

            case 2:
                PlayerPrefs.SetInt("olevelFour", 1);
                break;
            case 3:
                PlayerPrefs.SetInt("olevelFive", 1);
                break;
            case 4:
                PlayerPrefs.SetInt("olevelSix", 1);
                break;
            case 5:
                PlayerPrefs.SetInt("olevelSeven", 1);
                break;
            case 6:
                PlayerPrefs.SetInt("olevelEight", 1);
                break;
            case 7:
                PlayerPrefs.SetInt("olevelNine", 1);
                break;

            case 8:
                PlayerPrefs.SetInt("olevelTen", 1);
                break;

        }
    }

    void cashEarned(int number)
    {
        // The reward is 1000×(index+1) for indexes 0–6, then 8000, 10000 and 12000 for 7–9. The
        // text shows the new total, not the reward: with 500 cash, index 2 shows "Cash Earned
        // 3500". Other indexes add nothing and leave the text unchanged.
        switch (number)
        {
            case 0:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH += 1000);
                PlayerPrefs.SetInt("PLAYER_CASH", PLAYER_CASH);
                break;
            case 1:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH += 2000);
                PlayerPrefs.SetInt("PLAYER_CASH", PLAYER_CASH);
                break;

            case 2:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH += 3000);
                PlayerPrefs.SetInt("PLAYER_CASH", PLAYER_CASH);
                break;
            case 3:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH += 4000);
                PlayerPrefs.SetInt("PLAYER_CASH", PLAYER_CASH);
                break;
            case 4:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH += 5000);
                PlayerPrefs.SetInt("PLAYER_CASH", PLAYER_CASH);
                break;
            case 5:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH += 6000);
                PlayerPrefs.SetInt("PLAYER_CASH", PLAYER_CASH);
                break;
            case 6:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH += 7000);
                PlayerPrefs.SetInt("PLAYER_CASH", PLAYER_CASH);
                break;
            case 7:
                cashEarn.text = "Total Cash" + (PLAYER_CASH += 8000);
                PlayerPrefs.SetInt("PLAYER_CASH", PLAYER_CASH);
                break;

            case 8:
                cashEarn.text = "Total Cash" + (PLAYER_CASH += 10000);
                PlayerPrefs.SetInt("PLAYER_CASH", PLAYER_CASH);
                break;
            case 9:
                cashEarn.text = "Total Cash" + (PLAYER_CASH += 12000);
                PlayerPrefs.SetInt("PLAYER_CASH", PLAYER_CASH);
                break;

        }
    }


    public void nextLevel()
    {
        mTimeManager.setPlayerCash();
        levelCompleteMenu.SetActive(false);
        Time.timeScale = 1;
        // Must run before the increment, because unlockLevels picks the next level's flag from the
        // index just completed.
        unlockLevels(PlayerPositionManager.currentLevel);
        PlayerPositionManager.currentLevel++;
        // The "loading" scene then picks the gameplay scene, and this class starts over with the
        // new currentLevel.
        Application.LoadLevel("loading");

    }


    public void backToMain()
    {
        isBannerCalled = 0;
        Application.LoadLevel("startMenu");
        // Application.LoadLevel returns, so the ad call below it still runs after the scene switch
        // is requested.
        Kaizen.Ads.ShowBackToMainAd();
    }




}
