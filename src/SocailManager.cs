/*
 * Button actions for a menu: open a URL, show a loading object and load a named scene, store an
 * empty "playerName", or quit.
 */
using UnityEngine;

public class SocailManager : MonoBehaviour
{
    public GameObject loadingObject;
    void Awake()
    {
        loadingObject.SetActive(false);
    }

    void Start()
    {
        // Resets the time scale, which gameplay screens can leave at 0.1.
        Time.timeScale = 1;
    }

    void Update()
    {

    }



    public void openThisLink(string link)
    {
        Application.OpenURL(link);
    }

    public void gotoLevel(string levelName)
    {
        loadingObject.SetActive(true);
        Application.LoadLevel(levelName);
    }
    public void getUserName()
    {
        PlayerPrefs.SetString("playerName", string.Empty);

    }
    public void quitGame()
    {
        Application.Quit();
    }



}
