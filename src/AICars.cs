/*
 * Serializable record of one racer's name, start time, four stage times, a hidden total and
 * current stage.
 */
using UnityEngine;
 
 
 [System.Serializable]
 public class AICars
 {
 	public float startTime;
	public float stage1Time;
	public float stage2Time;
	public float stage3Time;
	public float stage4Time;
	[HideInInspector]
	public float totalTime;

	public int currentStage;
	public string playerName;
 }
