/*
 * Lets the player enter a name, saves it and moves on to a loading scene. Awake sorts the platform
 * into platformType, which decides whether the splash screen or the name-entry meshes are shown.
 * Start either waits two seconds and loads, or fills the name from PlayerPrefs and opens the touch
 * keyboard. Update copies keyboard or typed text into yourName, and a click on "done" saves it
 * under "PlayerNameData" before loadNextlevel. The saved fog flag is read into fogON and fogText.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enterName : MonoBehaviour {
	private TouchScreenKeyboard keyboard;
	public string text = "";
	public TextMesh yourName;
	public TextMesh textName;
	public GameObject buttonMesh;
	/// <summary>
	/// 0 covers editor, desktop, web and other non-mobile players and hides name entry; 1 covers
	/// iPhone and Android and uses the touch keyboard.
	/// </summary>
	public int platformType;
	public bool fogON;
	public string fogText="FOG FALSE";
	public GameObject spleshScreen;
	
	
	public virtual void  Awake (){
		
		fcPlatformType();
		platformType = 1;
		
		if(platformType != 0)
			spleshScreen.renderer.enabled = false;
		
		if(platformType == 0){
			yourName.renderer.enabled = false;
			textName.renderer.enabled = false;
			buttonMesh.active = false;
		}
	}
	
	public virtual IEnumerator Start ()
	{
		if(platformType == 0){
			yield return new WaitForSeconds(2f);
			loadNextlevel();
		}
		
		if(platformType != 0){
			// "Player1" is the fallback when no name has been saved yet.
			text = PlayerPrefs.GetString("PlayerNameData", "Player1");
			yourName.text = PlayerPrefs.GetString("PlayerNameData", "Player1");
			if(platformType == 1)
				openKeyboard();
			}
		
		// Runs after the platform check in Awake, so on Android the FogONData value of 1 written
		// there is read here as fog on.
		fcLoadTempSettings();
		Screen.showCursor=true;
	}
	
	public virtual void  Update (){
		if(platformType == 1){
			if(keyboard != null)
				yourName.text = keyboard.text;	
		}
		
		// A ray of up to 1000 units from the main camera picks the clicked object, which is
		// matched by its GameObject name.
		if (Input.GetButtonDown("Mouse0")) {
	            RaycastHit hit = new RaycastHit();
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	            if (Physics.Raycast(ray, out hit, 1000)) {
	            	if(  hit.collider.gameObject.name == "PlayerName" || hit.collider.gameObject.name == "yourName"){
						if(platformType == 1)
	            			openKeyboard();
					}
					if( hit.collider.gameObject.name == "done"){
						print("mouse");
						PlayerPrefs.SetString("PlayerNameData", yourName.text);
						loadNextlevel();
					}
	            }
	        }
		
		// inputString holds only this frame's typed characters; backspace trims one character
		// unless the text is empty, and enter or return is skipped instead of appended.
		foreach (char c in Input.inputString) {
			  if (c == "\b"[0]) { // backspace
			     if (yourName.text.Length != 0)
			        yourName.text = yourName.text.Substring(0, yourName.text.Length - 1);
			  }
			  else {
			     if (c == "\n"[0] || c == "\r"[0]) { // enter/return
			        continue;
			     }
			     yourName.text += c;
			   }
			}
	}
	
	public virtual  void  openKeyboard (){
		keyboard = TouchScreenKeyboard.Open (text, TouchScreenKeyboardType.Default, false, false, false, true);

	}
	
	public virtual  void  loadNextlevel (){
		
		PlayerPrefs.SetInt("LevelToLoadData", 1);
		Application.LoadLevel("loadingLevel");
	}
	
	public virtual void  fcPlatformType (){
		if (Application.platform == RuntimePlatform.WindowsEditor){
			platformType = 0;}
		if (Application.platform == RuntimePlatform.WindowsPlayer){
			platformType = 0;}
		if (Application.platform == RuntimePlatform.WindowsWebPlayer){
			platformType = 0;}
		if (Application.platform == RuntimePlatform.OSXEditor){
			platformType = 0;}
		if (Application.platform == RuntimePlatform.OSXPlayer){
			platformType = 0;}
		if (Application.platform == RuntimePlatform.OSXWebPlayer){
			platformType = 0;}
		if (Application.platform == RuntimePlatform.OSXDashboardPlayer){
			platformType = 0;}
		
		
		if (Application.platform == RuntimePlatform.IPhonePlayer){
			platformType = 1;
			fcSetUpiOSQuality();
		}
		if (Application.platform == RuntimePlatform.Android){
			platformType = 1;
			QualitySettings.SetQualityLevel(5, true);
			PlayerPrefs.SetInt("FogONData",1);
		}
		if (Application.platform == RuntimePlatform.NaCl){
			platformType = 0;}
		if (Application.platform == RuntimePlatform.FlashPlayer){
			platformType = 0;}
		
	}
	
	
	
	public virtual void  OnGUI (){
	}
	
	public virtual void  fcSetUpiOSQuality (){
	}
	
	public virtual void  fcLoadTempSettings (){
	int fogSave =  PlayerPrefs.GetInt("FogONData", 0);
		
		// Any nonzero saved value, not just 1, turns fog on.
		if(fogSave == 0){
			fogON = false;
			fogText = "FOG FALSE";
		}else{
			fogON = true;
			fogText = "FOG TRUE";
		}
		
	}
}
