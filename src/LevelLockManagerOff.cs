/*
 * Same level-select logic as the unprefixed screen, but its unlock flags use the "o"-prefixed keys
 * that GameManager.unlockLevels writes after each completed level. Awake loads nine flags and ten
 * star counts, and Start locks or unlocks the buttons and lights the stars. startLevel hands the
 * chosen index to PlayerPositionManager.currentLevel before loading the "loading" scene. The star
 * keys are not prefixed, so both screens show the same stars.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLockManagerOff : MonoBehaviour
{
    public GameObject[] OnStarsLevelOne;
    public GameObject[] OnStarsLevelTwo, OnStarsLevelThree, OnStarsLevelFour, OnStarsLevelFive, OnStarsLevelSix, OnStarsLevelSeven, OnStarsLevelEight, OnStarsLevelNine
    , OnStarsLevelTen;

    int levelOneStars, levelTwoStars, levelThreeStars, levelFourStars, levelFiveStars, levelSixStars, levelSevenStars, levelEightStars
   , levelNineStars, levelTenStars;
    int levelTwo, levelThere, levelFour, levelFive, levelSix, levelSeven, levelEight, levelNine, levelTen;
    public GameObject[] buttons;

    /// <summary>
    /// Entry a is the flag of one-based level a+2; level one has no entry and its button is not in
    /// buttons.
    /// </summary>
    int[] levelLocks = new int[9];


    void Awake()
    {

        // Missing keys read as 0, so with no saved progress every level from two up starts locked.
        levelTwo = PlayerPrefs.GetInt("olevelTwo");
        levelThere = PlayerPrefs.GetInt("olevelThere");
        levelFour = PlayerPrefs.GetInt("olevelFour");
        levelFive = PlayerPrefs.GetInt("olevelFive");
        levelSix = PlayerPrefs.GetInt("olevelSix");
        levelSeven = PlayerPrefs.GetInt("olevelSeven");
        levelEight = PlayerPrefs.GetInt("olevelEight");
        levelNine = PlayerPrefs.GetInt("olevelNine");
        levelTen = PlayerPrefs.GetInt("olevelTen");

        gettingStarValues();
    }

    void Start()
    {
        levelLocks[0] = levelTwo;
        levelLocks[1] = levelThere;
        levelLocks[2] = levelFour;
        levelLocks[3] = levelFive;
        levelLocks[4] = levelSix;
        levelLocks[5] = levelSeven;
        levelLocks[6] = levelEight;
        levelLocks[7] = levelNine;
        levelLocks[8] = levelTen;

        lockUnlock();
        allLevelStars();
    }

    void lockUnlock()
    {
        // Pairs levelLocks[a] with buttons[a], which needs at least nine buttons in level order. A
        // value of 0 disables the Button; any other value removes its second child.
        for (int a = 0; a < levelLocks.Length; a++)
        {
            int val = levelLocks[a];
            if (val == 0)
            {
                Debug.Log("value of num is now  " + val);
                buttons[a].transform.GetComponent<Button>().interactable = false;
            }
            else
            {
                // GetChild(1) throws if the button has fewer than two children.
                Destroy(buttons[a].transform.GetChild(1).gameObject);
            }
        }
    }

    public void startLevel(int levelNumber)
    {

        // Zero-based: the button for Level 3 passes 2.
        PlayerPositionManager.currentLevel = levelNumber;
        Application.LoadLevel("loading");
    }
    public void backToMain()
    {
        Application.LoadLevel("startMenu");
    }

    void gettingStarValues()
    {
        // These keys have no "o" prefix and are written by GameManager.savingStartToPrefs when a
        // level is completed.
        levelOneStars = PlayerPrefs.GetInt("levelOneStars");
        Debug.Log(levelOneStars + " This is we get from Prefs for stars");
        levelTwoStars = PlayerPrefs.GetInt("levelTwoStars");
        levelThreeStars = PlayerPrefs.GetInt("levelThreeStars");
        levelFourStars = PlayerPrefs.GetInt("levelFourStars");
        levelFiveStars = PlayerPrefs.GetInt("levelFiveStars");
        levelSixStars = PlayerPrefs.GetInt("levelSixStars");
        levelSevenStars = PlayerPrefs.GetInt("levelSevenStars");
        levelEightStars = PlayerPrefs.GetInt("levelEightStars");
        levelNineStars = PlayerPrefs.GetInt("levelNineStars");
        levelTenStars = PlayerPrefs.GetInt("levelTenStars");
    }

    void allLevelStars()
    {
        starRecieved(OnStarsLevelOne, levelOneStars);
        starRecieved(OnStarsLevelTwo, levelTwoStars);
        starRecieved(OnStarsLevelThree, levelThreeStars);
        starRecieved(OnStarsLevelFour, levelFourStars);
        starRecieved(OnStarsLevelFive, levelFiveStars);
        starRecieved(OnStarsLevelSix, levelSixStars);
        starRecieved(OnStarsLevelSeven, levelSevenStars);
        starRecieved(OnStarsLevelEight, levelEightStars);
        starRecieved(OnStarsLevelNine, levelNineStars);
        starRecieved(OnStarsLevelTen, levelTenStars);
    }


    /// <summary>
    /// Lights stars 0 to number−1; a count of 0 lights none, and a count above the array length
    /// throws.
    /// </summary>
    public void starRecieved(GameObject[] OnStarsArray, int number)
    {
        for (int a = 0; a < number; a++)
        {
            OnStarsArray[a].SetActive(true);
        }
    }

    public void backToShop()
    {
        // Loads "newShop", where the unprefixed screen loads "shop".
        Application.LoadLevel("newShop");
    }





    void unlockLevels(int number)
    {

        // Index 0 writes "olevelTwo" and index 8 writes "olevelTen"; the scene reload below makes
        // Awake read the new flag.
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
        Application.LoadLevel(Application.loadedLevel);
    }




    public void ShowRewardedVideo()
    {
    }


}
