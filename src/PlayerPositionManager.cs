/*
 * Sets up the gameplay scene for the static currentLevel. Start keeps only that level's items, and
 * 0.2 seconds later moves playerHolder to the matching spawn point and hides blockOut, which
 * covers the view until then.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PlayerPositionManager : MonoBehaviour
{
    public GameManager mGameManager;
    public static int currentLevel = 0;
    public GameObject[] playerPositions;
    public GameObject[] levelItems;
    public GameObject playerHolder,blockOut;

  public static int isFirstTime;

    void Awake()
    {
        // Static copy that SelectionManager reads; a missing key gives 0.
        isFirstTime = PlayerPrefs.GetInt("isFirstTime");
        blockOut.SetActive(true);
    }

    void Start()
    {
        showHideLevelItems(currentLevel);
        Invoke("playerPosition", 0.2f);
    }

    void playerPosition()
    {
        setPlayerPosition(currentLevel);
        blockOut.SetActive(false);
    }

    void showHideLevelItems(int num)
    {
        // Items other than currentLevel are destroyed, not hidden, and an out-of-range index
        // destroys all of them.
        for (int a = 0; a < levelItems.Length; a++)
        {
            if (a == num)
            {
                levelItems[a].SetActive(true);
            }
            else
            {
                Destroy(levelItems[a]);
            }
        }
    }
    void setPlayerPosition(int num)
    {
        for (int a = 0; a < playerPositions.Length; a++)
        {
            if (a == num)
            {
                playerHolder.transform.position = playerPositions[a].transform.position;
                playerHolder.transform.rotation = playerPositions[a].transform.rotation;
            }
            else
            {
                playerPositions[a].SetActive(false);
            }
        }
    }




}
