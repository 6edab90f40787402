using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour
{

    void Start()
    {
        // Opens the start menu after 4 s of scaled time.
        Invoke("startGame", 4);
    }
    void startGame()
    {
        SceneManager.LoadScene("startMenu");
    }
    // Update is called once per frame
    void Update()
    {

    }
}
