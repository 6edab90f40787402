/*
 * Keeps a single music object across scenes with build index below 4; it destroys duplicates in
 * Start and destroys itself once a later scene is loaded.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{

    public static MusicManager instance;
    void Start()
    {
        if (!instance)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }


    void Update()
    {
        if(Application.loadedLevel < 4)
        {
            DontDestroyOnLoad(transform.gameObject);
        }
        else
        {
            Destroy(transform.gameObject);
        }

    }
}
