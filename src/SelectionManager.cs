/*
 * Vehicle-selection screen. moveLeft and moveRight cycle an index over 0–3 and show only the
 * matching vehicle and description. vehiclesSelection stores the choice in
 * TruckSwitchManager.SELECTED_TRUCK and loads the scene named in levelName. A pointing hand is
 * shown for four seconds when PlayerPositionManager.isFirstTime is 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectionManager : MonoBehaviour
{
    public GameObject animHand;
    public GameObject[] vehicles;
    public string levelName;
    public GameObject[] descriptions;

    /// <summary>
    /// Starts at 0; the wrap in moveLeft and moveRight assumes four vehicles and descriptions.
    /// </summary>
    int index = 0;

    void Awake()
    {
        Time.timeScale = 1;
        animHand.SetActive(false);
    }

    void Start()
    {
        // isFirstTime is a static set in PlayerPositionManager.Awake, so until a gameplay scene
        // has loaded it keeps its default of 0.
        if (PlayerPositionManager.isFirstTime == 0)
        {
            showHelp();
        }
    }

    void showHelp()
    {
        animHand.SetActive(true);

        Invoke("hideHelp", 4);
    }
    void hideHelp()
    {
        animHand.SetActive(false);
    }



    public void backToMain()
    {
        Application.LoadLevel("StartMenu");
    }
    public void vehiclesSelection(int num)
    {
        TruckSwitchManager.SELECTED_TRUCK = num;
        Application.LoadLevel(levelName);
    }

    public void changeDiscription(int number)
    {
        for (int a = 0; a < descriptions.Length; a++)
        {
            if (number == a)
            {
                descriptions[a].SetActive(true);
            }
            else
            {
                descriptions[a].SetActive(false);
            }
        }
    }

    void showAndHide(int number)
    {
        for (int a = 0; a < vehicles.Length; a++)
        {
            if (number == a)
            {
                vehicles[a].SetActive(true);

            }
            else
            {
                vehicles[a].SetActive(false);
            }
        }
    }

    public void moveLeft()
    {
        // Index 0 wraps to 3; otherwise the index steps down by one.
        if (index <= 0)
        {
            index = 3;
        }
        else
        {
            index--;
        }

        showAndHide(index);
        changeDiscription(index);
    }

    /// <summary>
    /// Wraps from 3 to 0.
    /// </summary>
    public void moveRight()
    {
        if (index >= 3)
        {
            index = 0;
        }
        else
        {
            index++;
        }
        showAndHide(index);
        changeDiscription(index);
    }
}
