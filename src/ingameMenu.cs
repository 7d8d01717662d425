/*
 * Runs the in-race pause menu. Start broadcasts WhiteOut and calls fcPaused, which shows menuParts
 * and freezes time once the race is running. Clicking continue hides the menu and, on the first
 * press only, broadcasts startRace and startSceneSignal to the root hierarchy. Restart and
 * mainMenu pass a scene index to the loading scene through LevelToLoadData. Escape toggles pause
 * only after the race has started and while endRace is false.
 */
using System;
using UnityEngine;

[Serializable]
public class ingameMenu : MonoBehaviour
{
    public float platformType;
    public bool paused;
    public GameObject[] carList;
    public GameObject[] menuParts;
    public Transform ingameMenuPosition;
    public GameObject ingameMenuRoot;
    public int mute;
    public bool endRace;
    public bool raceStarted;
    public bool configCarOn;
    
    public ingameMenu()
    {
        // endRace starts true, so fcPaused and the Escape toggle do nothing until it is false;
        // endRaceStopPause only ever sets it back to true.
        endRace = true;
    }
    
    public virtual void Awake()
    {
        Screen.showCursor = true;
        platformType = PlayerPrefs.GetInt("platformTypeData", 0);
        platformType = 2;
        // Receivers named setControllType anywhere under the root get the value as a float.
        transform.root.BroadcastMessage("setControllType", platformType);
    }
    
    public virtual void Start()
    {
        transform.root.BroadcastMessage("WhiteOut");
        fcPaused();
        mute = PlayerPrefs.GetInt("MuteData", 0);
    }
    
    public virtual void fcConfigCarOnMenu()
    {
        if (!configCarOn)
        {
            // While configCarOn is true, Update ignores every click on the menu buttons.
            configCarOn = true;
        }
        else
        {
            configCarOn = false;
        }
    }
    
    public virtual void Update()
    {
        if (Input.GetButtonDown("Mouse0") && !configCarOn)
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100f))
            {
                if (hit.collider.gameObject.name == "continue")
                {
                    fcUnPaused();
                    // raceStarted guards the broadcasts, so any later continue only unpauses.
                    if (!raceStarted)
                    {
                        raceStarted = true;
                        transform.root.BroadcastMessage("startRace");
                        transform.root.BroadcastMessage("startSceneSignal");
                    }
                }
                if (hit.collider.gameObject.name == "restart")
                {
                    Time.timeScale = 1f;
                    // loadingLevel reads LevelToLoadData and loads that index, so this reloads the
                    // current scene.
                    PlayerPrefs.SetInt("LevelToLoadData", Application.loadedLevel);
                    Application.LoadLevel("loadingLevel");
                }
                if (hit.collider.gameObject.name == "mainMenu")
                {
                    // As on restart, or the loading scene would run with time frozen.
                    Time.timeScale = 1f;
                    PlayerPrefs.SetInt("EndInGameMenuData", 1);
                    PlayerPrefs.SetInt("LevelToLoadData", 1);
                    Application.LoadLevel("loadingLevel");
                }
            }
        }
    }
    
    public virtual void fcPaused()
    {
        Screen.showCursor = true;
        if (!endRace)
        {
            // Before the race starts, the menu shows while time keeps running: raceStarted false
            // gives timeScale 1, and true gives 0.
            if (!raceStarted)
            {
                Time.timeScale = 1f;
            }
            else
            {
                Time.timeScale = 0f;
            }
            paused = true;
            // With mute 0, audio is paused and silenced here and restored on unpause; any other
            // MuteData value leaves the listener alone.
            if (mute == 0)
            {
                AudioListener.pause = true;
                AudioListener.volume = 0f;
            }
            for (int i = 0; i < menuParts.Length; i++)
            {
                menuParts[i].SetActiveRecursively(true);
            }
        }
    }
    
    public virtual void fcUnPaused()
    {
        Screen.showCursor = false;
        paused = false;
        Time.timeScale = 1f;
        if (mute == 0)
        {
            AudioListener.pause = false;
            AudioListener.volume = 1f;
        }
        for (int i = 0; i < menuParts.Length; i++)
        {
            menuParts[i].SetActiveRecursively(false);
        }
    }
    
    public virtual void fcPuasedAtStart()
    {
        // Sets paused and stops time, without showing menuParts or touching audio or the cursor.
        paused = true;
        Time.timeScale = 0f;
    }
    
    public virtual void LateUpdate()
    {
        if (!endRace && raceStarted && Input.GetKeyDown("escape"))
        {
            if (paused)
            {
                fcUnPaused();
            }
            else
            {
                fcPaused();
            }
        }
    }
    
    public virtual void endRaceStopPause()
    {
        endRace = true;
    }
}
