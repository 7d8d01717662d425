/*
 * Runs a points counter that drops by one each second once startSceneSignal's 6.3 second delay
 * ends; each crashed gate adds addPoints and the HUD shows the value as minutes and seconds.
 * Ending the race compares points with minPoints, broadcasts the outcome through endMenuOn, stops
 * the countdown and blanks the text.
 */
using UnityEngine;
using System.Collections;

public class gateCrasherControll : MonoBehaviour 
{

	public int minPoints;
public float points = 360;

public int addPoints=2;	
	
//HUD
public GUIText text;
public bool started =false;

public int platformType;	// 0 STANDALONE, 1 MOBILES,
public float pointsStandalone;

	void Awake()
	{
	fcPlatformType();
	}

	// Use this for initialization
	void Start () 
	{	
		// Relies on Awake having set platformType first; mobiles keep the serialized points value.
		if(platformType==0) points = pointsStandalone;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	
	if(started)
		{
	text.text=FormatTime(points);
			
		}
	
	}
	
	
	public void fcGateCrasherPoints()
	{
	
	// With addPoints 2, a gate turns 100 into 102, shown as 01:42.
	points=points+addPoints;
		
	}
	
	public void timeCutdown()
	{
	
	points=points-1;
	
	}
	
	
	public void fcEndCrashGateRace()
	{
		// Strictly greater: ending with exactly minPoints sends false.
		if(points>minPoints)
		{
    	transform.root.BroadcastMessage("endMenuOn",true);		
		}
		else 
		{
    	transform.root.BroadcastMessage("endMenuOn",false);
		}    	
	started=false;
	// Stops the one-second timeCutdown repeat that startSceneSignal began.
	CancelInvoke();
	text.text=" ";
	}
	
	public IEnumerator startSceneSignal()
	{
 	yield return new WaitForSeconds(6.3f);
 	started = true;
 	InvokeRepeating("timeCutdown",1,1);
	}
	
	
	/// <summary>
	/// Truncates to whole seconds: 125.7 becomes 125, so minutes 2 and seconds 5 give 02:05.
	/// </summary>
	public string FormatTime(float time)
	{
     	int intTime = (int)time;
       	int minutes = intTime / 60;
    	int seconds = intTime % 60;
    	int fraction = (int)(time * 10);
        fraction %= 10;
        return string.Format("{0:00}:{1:00}", minutes, seconds);
    }
    
    
    /// <summary>
    /// Later checks overwrite earlier ones; a platform not listed keeps the current value.
    /// </summary>
    public void fcPlatformType()
	{
	//OTHERS	
		if(Application.platform == RuntimePlatform.FlashPlayer) platformType=0;
		if(Application.platform == RuntimePlatform.NaCl) platformType=0;
		if(Application.platform == RuntimePlatform.OSXDashboardPlayer) platformType=0;
		if(Application.platform == RuntimePlatform.OSXEditor) platformType=0;
		if(Application.platform == RuntimePlatform.OSXPlayer) platformType=0;
		if(Application.platform == RuntimePlatform.OSXWebPlayer) platformType=0;
	//MOBILES		
		if(Application.platform == RuntimePlatform.Android) platformType=1;
		if(Application.platform == RuntimePlatform.IPhonePlayer) platformType=1;
	//WINDOWS	
		if(Application.platform == RuntimePlatform.WindowsEditor) platformType=0;
		if(Application.platform == RuntimePlatform.WindowsPlayer) platformType=0;
		if(Application.platform == RuntimePlatform.WindowsWebPlayer) platformType=0;
	}
}
