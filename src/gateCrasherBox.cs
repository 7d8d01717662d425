/*
 * On the first entry by a Player-tagged collider, sends fcGateCrasherPoints to the parents and
 * plays this object's audio, or sends fcEndCrashGateRace for an end point; entered blocks any
 * repeat.
 */
using UnityEngine;

public class gateCrasherBox : MonoBehaviour 
{

public bool entered;



public bool endPoint;

	
	// Use this for initialization
	void Start () 
	{		


	}
	
	// Update is called once per frame
	void Update () 
	{


	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player")&&!entered)
		{
		if(endPoint==false)
		{
		transform.SendMessageUpwards("fcGateCrasherPoints");
		entered=true;
		}
		
		if(endPoint==true)
		{
		transform.SendMessageUpwards("fcEndCrashGateRace");
		entered=true;
		}	
		
		
		if(endPoint==false)if(!audio.isPlaying)audio.Play();
		}
	
	}
}
