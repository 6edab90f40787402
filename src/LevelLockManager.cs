/*
 * Builds a level-select screen from saved progress. Awake reads nine unlock flags stored under
 * unprefixed keys ("levelTwo" … "levelTen") and ten star counts, and Start applies them to the
 * buttons and star icons. A locked level's button is made non-interactable, and an unlocked one
 * loses its second child. Picking a level stores its index in the static
 * PlayerPositionManager.currentLevel and loads the "loading" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelLockManager : MonoBehaviour
{
    public GameObject[] OnStarsLevelOne;
    public GameObject[] OnStarsLevelTwo, OnStarsLevelThree, OnStarsLevelFour, OnStarsLevelFive, OnStarsLevelSix, OnStarsLevelSeven, OnStarsLevelEight, OnStarsLevelNine
    , OnStarsLevelTen;

    int levelOneStars, levelTwoStars, levelThreeStars, levelFourStars, levelFiveStars, levelSixStars, levelSevenStars, levelEightStars
   , levelNineStars, levelTenStars;
    int levelTwo, levelThere, levelFour, levelFive, levelSix, levelSeven, levelEight, levelNine, levelTen;
    public GameObject[] buttons;

    /// <summary>
    /// Slot a holds the unlock flag of one-based level a+2; level one has no flag and no entry.
    /// </summary>
    int[] levelLocks = new int[9];


    void Awake()
    {
        levelTwo = PlayerPrefs.GetInt("levelTwo");
        levelThere = PlayerPrefs.GetInt("levelThere");
        levelFour = PlayerPrefs.GetInt("levelFour");
        levelFive = PlayerPrefs.GetInt("levelFive");
        levelSix = PlayerPrefs.GetInt("levelSix");
        levelSeven = PlayerPrefs.GetInt("levelSeven");
        levelEight = PlayerPrefs.GetInt("levelEight");
        levelNine = PlayerPrefs.GetInt("levelNine");
        levelTen = PlayerPrefs.GetInt("levelTen");
        gettingStarValues();
    }

    void Start()
    {
        // Filled in Start from the fields read in Awake, so the values are in place before
        // lockUnlock runs.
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
        // buttons[a] must be the button for the same level as levelLocks[a], so buttons needs at
        // least nine entries in that order. A flag of 0, which is also what GetInt returns for a
        // missing key, locks the button; any other value unlocks it.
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
                // Destroys the child at index 1, so every unlocked button needs at least two
                // children.
                Destroy(buttons[a].transform.GetChild(1).gameObject);
            }
        }
    }

    public void startLevel(int levelNumber)
    {

        // The index is zero-based and is what GameManager, PlayerPositionManager and TimeManager
        // read after the loading scene.
        PlayerPositionManager.currentLevel = levelNumber;
        Application.LoadLevel("loading");
    }
    public void backToMain()
    {
        Application.LoadLevel("startMenu");
    }

    void gettingStarValues()
    {
        // These are the same keys GameManager.savingStartToPrefs writes; a level never completed
        // reads 0 and shows no stars.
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
    /// Activates the first number entries; a stored count of up to 3 needs at least three star
    /// objects per level.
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
        Application.LoadLevel("shop");
    }

    void unlockLevels(int number)
    {
     
        // Sets the unprefixed flag of the level after index number (index 0 writes "levelTwo"). It
        // then reloads the current scene so Awake reads the flag back and the buttons update.
        switch (number)
        {
            case 0:
                PlayerPrefs.SetInt("levelTwo", 1);
                break;
            case 1:
                PlayerPrefs.SetInt("levelThere", 1);
                break;

            case 2:
                PlayerPrefs.SetInt("levelFour", 1);
                break;
            case 3:
                PlayerPrefs.SetInt("levelFive", 1);
                break;
            case 4:
                PlayerPrefs.SetInt("levelSix", 1);
                break;
            case 5:
                PlayerPrefs.SetInt("levelSeven", 1);
                break;
            case 6:
                PlayerPrefs.SetInt("levelEight", 1);
                break;
            case 7:
                PlayerPrefs.SetInt("levelNine", 1);
                break;

            case 8:
                PlayerPrefs.SetInt("levelTen", 1);
                break;

        }
        Application.LoadLevel(Application.loadedLevel);
    }




}
