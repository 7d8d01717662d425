using UnityEngine;

[System.Serializable]
public class muteButton : MonoBehaviour {
	
	public TextMesh textObject; //Creating variable type TextMesh
	public int mute;		//Variable to mute /on game context
	
	public GameObject cameraObject;				//Camera to which sounds are connected
	public AudioListener audioListener;				//Variable type AudioListener (wymagane na scenach)
	public virtual void Start () {
		
		textObject = (TextMesh)this.gameObject.GetComponent(typeof(TextMesh));
		audioListener = (AudioListener)cameraObject.GetComponent(typeof(AudioListener));
		
		//Do mute context or on/off and change text visualization
		mute = PlayerPrefs.GetInt("MuteData",0);
		if(mute == 0){
			textObject.text = "false";
			AudioListener.pause = false;
			AudioListener.volume = 1;
		}
		else{
			textObject.text = "true";
			// Volume is not set here, so it stays as set elsewhere; only the pause flag mutes.
			AudioListener.pause = true;
		}
		
	}
	
	public virtual void  Update (   ){
		
		if (Input.GetButtonDown ("Mouse0")){			//if mouse click
		RaycastHit hit;
		var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if (Physics.Raycast(ray, out hit, 100)) {
			if (hit.collider.gameObject.name == "muteOnOf")					//if you click on thet
				if(mute == 0){												//if ingame on then mute it and opposite
					mute = 1;
					AudioListener.pause = true;
					textObject.text = "true";	
					PlayerPrefs.SetInt("MuteData",1);
				}else{
					mute = 0;
					AudioListener.pause = false;
					textObject.text = "false";
					AudioListener.volume = 1;	
					PlayerPrefs.SetInt("MuteData",0);
				}
			}
		}
	}
}
