/*
 * Shows and edits the player name saved under PlayerNameData, which defaults to Player1. On
 * mobiles a click on the name objects opens the touch keyboard, whose text is copied into the
 * label each frame and saved when done; elsewhere typed characters edit the label directly, and
 * Enter or backFromOptions saves it.
 */
using UnityEngine;

public class optionsEnterName : MonoBehaviour
{
	/// <summary>
	/// Null until openKeyboard runs; Update checks it before each use.
	/// </summary>
	TouchScreenKeyboard keyboard;
	
	public string text     = string.Empty;
	public TextMesh yourName;
	
	public int platformType;	// 0 STANDALONE, 1 MOBILES,	

	// Use this for initialization
	void Start ()
	{	
		fcPlatformType();
		
		// Data setup
		text = PlayerPrefs.GetString("PlayerNameData","Player1");
		yourName.text = PlayerPrefs.GetString("PlayerNameData","Player1");		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Saving comes before the copy below, so the stored name is the label as it stood before
		// this frame's keyboard text.
		if(platformType==1)
		{
			if(keyboard!=null)
			{
				if(keyboard.done==true)
				{
				PlayerPrefs.SetString("PlayerNameData",yourName.text);
				}
			
			}
			
			
			if (keyboard!=null)
			{
				// Once a keyboard has been opened, its text replaces the shown name every frame.
				text = keyboard.text;
			
				yourName.text = keyboard.text;
			
			}
		}	
		
		if(Input.GetButtonDown("Mouse0"))
		{
		RaycastHit hit = new RaycastHit();
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only a hit within 100 units counts; on standalone a click on the name does nothing,
            // as typing goes through the loop below.
            if (Physics.Raycast(ray, out hit, 100.0f)) 
            	{
            		if(hit.collider.gameObject.name == "yourNameEntered"||hit.collider.gameObject.name == "yourName")
            		{
            			if(platformType==1)
            			openKeyboard();
            		}
            	}		
		
		}
		
		
		// With the name Bob, a backspace gives Bo and then x gives Box; nothing is stored until
		// Enter or backFromOptions.
		foreach(char c in Input.inputString)
		{
		
			if(c == "\b"[0]) // backspace
            {
                // Guards Substring against a negative length on an empty name.
                if(yourName.text.Length != 0)
                    yourName.text = yourName.text.Substring(0, yourName.text.Length - 1);
            }
            else if(c == "\n"[0] || c == "\r"[0]) // enter/return
            {
                PlayerPrefs.SetString("PlayerNameData",yourName.text);
            }
            else
            {
                yourName.text += c;
            }
		
		}

	}
	
	public void openKeyboard()
	{
	// Starts from the current text with autocorrection, multiline and secure entry off and the
	// alert flag on.
	keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.Default , false, false, false, true);
	

	}
	
	public void backFromOptions()
	{		
	    // Save data if back from this frame
		PlayerPrefs.SetString("PlayerNameData",yourName.text);
	}
	
	
		
	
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
