/*
 * Loads the gameplay scene in the background while a slider shows progress. It picks "main" when
 * EvnSelectionManager.EVN_NUMBER is 1 and "mainOff" otherwise, and lets the scene activate once
 * progress passes 0.8.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviour
{
    public Text loadingText;
    string LevelName = null;
    public Slider loadingSlider;

    AsyncOperation asyncOper;
    Color white;
    
    float num;
    void Awake()
    {
        if(EvnSelectionManager.EVN_NUMBER == 1)
        {
            LevelName = "main";
        }
        else
        {
            LevelName = "mainOff";
        }
    }

void Start()
    {
        startLoading();
    }


    public void startLoading()
    {
        StartCoroutine(load());
        
    }

    IEnumerator load()
    {
       
        asyncOper = Application.LoadLevelAsync(LevelName);
        // While activation is held back, Unity stops progress at 0.9, which is why Update checks
        // for more than 0.8.
        asyncOper.allowSceneActivation = false;
        yield return asyncOper;

    }

    void AlmostReady()
    {
        loadingText.text = "Preparing Your Environment";
    }

    public void ActivateScene()
    {
        
            asyncOper.allowSceneActivation = true;
    }

    void Update()
    {
        // asyncOper is already set here, because Start runs the coroutine up to its first yield
        // before the first Update.
        loadingSlider.value = asyncOper.progress;

        if(asyncOper.progress > 0.8f)
        {
            AlmostReady();
            ActivateScene();
        }
        
    }



}
