/*
 * Sets the platform type, caches the GUITexture and copies its pixel inset into rect. On
 * standalone platforms Start removes the texture, and each frame a press of Mouse0 over the
 * GUITexture broadcasts fcPaused from the hierarchy root.
 */
using UnityEngine;

public class pauseButton : MonoBehaviour 
{
	public  Rect rect;
	public  GUITexture gui;
	
	public int platformType;	// 0 STANDALONE, 1 MOBILES,
         
		
	void Awake()
	{		
	fcPlatformType();
	gui = (GUITexture) GetComponent(typeof(GUITexture));
    // guiTexture reaches a GUITexture on this object, as gui does; rect holds the inset in screen
    // pixels.
    rect.x = guiTexture.pixelInset.x;
    rect.y = guiTexture.pixelInset.y;
    rect.width = guiTexture.pixelInset.width;
    rect.height = guiTexture.pixelInset.height;
	}
	
	void Start () 
	{
	 // Hides the pause graphic on standalone platforms, while mobiles keep it.
	 if(platformType==0) gui.texture=null;			
	}
	
	void Update () 
	{
	 // Broadcasting from the root reaches every component under it that has fcPaused.
	 if(Input.GetButtonDown("Mouse0")&&gui.HitTest(Input.mousePosition)) transform.root.BroadcastMessage("fcPaused");  
	}
	
	
	
	// -------------------- EXTERN TRICKS PART -----------------
	
		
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
