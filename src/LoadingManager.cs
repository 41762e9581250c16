/*
 * Loads the scene named LevelName in the background from Start, mirrors load progress on the
 * slider each frame, and lets the scene activate once progress passes 0.8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviour
{
    public string LevelName;

    public Slider loadingSlider;
    
    private AsyncOperation asyncOper;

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
        asyncOper = SceneManager.LoadSceneAsync(LevelName);
        // With activation held back, reported progress halts at 0.9 until released.
        asyncOper.allowSceneActivation = false;
        yield return asyncOper;
    }

    public void ActivateScene()
    {
        asyncOper.allowSceneActivation = true;
    }
    
    // Update is called once per frame
    void Update()
    {
        loadingSlider.value = asyncOper.progress;
        if (asyncOper.progress>0.8f)
        {
            ActivateScene();
        }
    }
}
