/*
 * Acts as the loading scene. Start begins an asynchronous load of the scene index saved in
 * LevelToLoadData and animates a label while the load runs.
 */
using System;
using UnityEngine;

[Serializable]
public class loadingLevel : MonoBehaviour
{
    public AsyncOperation loadState;
    public int levelToLoad;
    public TextMesh loadingText;
    
    public virtual void Start()
    {
        Screen.showCursor = false;
        // The four repeats share a 1.2 s period and are offset by 0.3 s each, so the text cycles
        // through Loading, Loading., Loading.. and Loading... every 0.3 s.
        InvokeRepeating("fcLoadingProgress1", 0f, 1.2f);
        InvokeRepeating("fcLoadingProgress2", 0.3f, 1.2f);
        InvokeRepeating("fcLoadingProgress3", 0.6f, 1.2f);
        InvokeRepeating("fcLoadingProgress4", 0.9f, 1.2f);
        // With no saved key, GetInt returns 0, which loads scene 0.
        levelToLoad = PlayerPrefs.GetInt("LevelToLoadData");
        loadState = Application.LoadLevelAsync(levelToLoad);
    }
    
    public virtual void Update() {}
    
    public virtual void fcLoadingProgress1()
    {
        loadingText.text = "Loading";
    }
    
    public virtual void fcLoadingProgress2()
    {
        loadingText.text = "Loading.";
    }
    
    public virtual void fcLoadingProgress3()
    {
        loadingText.text = "Loading..";
    }
    
    public virtual void fcLoadingProgress4()
    {
        loadingText.text = "Loading...";
    }
}
