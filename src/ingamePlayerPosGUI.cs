/*
 * Shows the player's race position only from 6 seconds after startSceneSignal. fcPlayerPos always
 * stores the value but redraws only once started, so fcPlayerPos(2) shows "POS 2/4". fcEndAiRace
 * blanks the text and stops further updates.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ingamePlayerPosGUI : MonoBehaviour
{
    public GUIText gui;
    public int staticPlayerPos;
    public bool started;
    
    public virtual void Start()
    {
        gui = (GUIText) GetComponent(typeof(GUIText));
        gui.text = " ";
    }
    
    public virtual void Update() {}
    
    public virtual void fcPlayerPos(int _pos)
    {
        staticPlayerPos = _pos;
        if (started)
        {
            gui.text = "POS " + staticPlayerPos + "/4";
        }
    }
    
    public virtual IEnumerator startSceneSignal()
    {
        // WaitForSeconds counts scaled time, so the delay stretches while timeScale is 0.
        yield return new WaitForSeconds(6f);
        started = true;
    }
    
    public virtual void fcEndAiRace()
    {
        started = false;
        gui.text = " ";
    }
}
