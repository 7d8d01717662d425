/*
 * Each time the object is enabled, reads three pin flags from PlayerPrefs and textures the first
 * three pinsModels red for 0 and green otherwise, so that array needs at least three entries.
 */
using UnityEngine;

public class pinControll : MonoBehaviour 
{

	public Texture redTexturePin;
	public Texture greenTexturePin;
	
	public GameObject[] pinsModels;
	
	public GameObject[] miniatures;
	
	public int pin1ON=1;
	public int pin2ON=1;
	public int pin3ON=1;
 
 
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	public void OnEnable() 
	{
		
		// Missing keys count as 1, so a pin shows green until 0 is saved.
		pin1ON = PlayerPrefs.GetInt("pin1ONData",1);
		pin2ON = PlayerPrefs.GetInt("pin2ONData",1);
		pin3ON = PlayerPrefs.GetInt("pin3ONData",1);
		
		if(pin1ON==0) pinsModels[0].renderer.material.mainTexture=redTexturePin; else pinsModels[0].renderer.material.mainTexture=greenTexturePin;	
		if(pin2ON==0) pinsModels[1].renderer.material.mainTexture=redTexturePin; else pinsModels[1].renderer.material.mainTexture=greenTexturePin;		
		if(pin3ON==0) pinsModels[2].renderer.material.mainTexture=redTexturePin; else pinsModels[2].renderer.material.mainTexture=greenTexturePin;		
		
		
	}
	
	
}
