/*
 * Runs the level countdown. Awake loads the level's time limit, and Update subtracts scaled frame
 * time while the shared isTimerPaused is false and calls GameManager.timesUpNow once the time
 * reaches zero. givingStars rates the time left.
 */
using System;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class TimeManager : MonoBehaviour
{
    /// <summary>
    /// Static and kept across scene loads; GameManager sets it for objectives and pause and clears
    /// it on hide and resume.
    /// </summary>
    public static bool isTimerPaused = true;
    public static float maxTime = 120f;
    bool isCalledOnce;
    public ZenviNia mGameSim;
    public GameManager mGameManager;
    public Text timeText;


    void Awake()
    {
        // Also replaces the static maxTime left over from the previous level.
        maxTime = mGameSim.levelTimes[PlayerPositionManager.currentLevel];
        isCalledOnce = false;
    }

    void Start()
    {

    }

    public void updatePlayerCash(int cashEarnd)
    {
        Kaizen.PLAYER_CASH += cashEarnd;
        PlayerPrefs.SetInt("PLAYER_CASH", Kaizen.PLAYER_CASH);
    }

    public void setPlayerCash()
    {
    }


    void Update()
    {
        if (!isTimerPaused)
        {
            maxTime -= Time.deltaTime;
            if (!isCalledOnce)
            {
                // A frame that drops below zero is written here briefly, then replaced by "Time's
                // UP" below.
                timeText.text = timeFormater(maxTime);
            }
            // isCalledOnce makes timesUpNow fire only once and keeps "Time's UP" shown; maxTime
            // keeps falling below zero afterwards.
            if (maxTime <= 0 && !isCalledOnce)
            {
                mGameManager.timesUpNow();
                timeText.text = "Time's UP";
                isCalledOnce = true;
            }

        }

    }

    public int givingStars()
    {
        int starsToProvide = 0;
        // With a 120-second limit, more than 60 seconds left gives 3 stars, over 20 up to 60 gives
        // 2, and 20 or less gives 1. If half the limit is 20 or less, 2 stars never occur.
        float halfTime = mGameSim.levelTimes[PlayerPositionManager.currentLevel] / 2f;
        if (maxTime > halfTime)
        {
            starsToProvide = 3;
        }
        else if (maxTime <= halfTime && maxTime > 20)
        {
            starsToProvide = 2;
        }
        else
        {
            starsToProvide = 1;
        }
        return starsToProvide;
    }

    string timeFormater(float time)
    {
        // For example, 75.4 seconds formats as "00:01:15".
        TimeSpan t = TimeSpan.FromSeconds(time);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
    }

}
