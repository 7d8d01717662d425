/*
 * Toggles the setupData preference between 0 and 1 when the object named setupOnOf is clicked,
 * showing false or true on this object's TextMesh.
 */
using UnityEngine;
	
	public class setupButton : MonoBehaviour 
	{
		
	public TextMesh textObject;
	public int setupMode;
	
	public GameObject cameraObject;
		
		// Use this for initialization
		void Start () 
		{
		
			
			textObject = (TextMesh)this.gameObject.GetComponent(typeof(TextMesh));
			
			// Any stored value other than 0 shows as true, and the next click stores 0.
			setupMode = PlayerPrefs.GetInt("setupData",0);
			
			if(setupMode==0) textObject.text ="false";
			else textObject.text ="true";
		
		}
		
		// Update is called once per frame
		void Update () 
		{
		
			
			
			if(Input.GetButtonDown("Mouse0"))
		{
		RaycastHit hit = new RaycastHit();
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Casts from the main camera through the cursor for 100 units and matches the hit by
            // name, so the clicked object need not be this one.
            if (Physics.Raycast(ray, out hit, 100.0f)) 
            {
            		if(hit.collider.gameObject.name == "setupOnOf")
            		{
            			if(setupMode==0)
            			{
            			setupMode=1;
            			textObject.text ="true";
            			  PlayerPrefs.SetInt("setupData",1);
            			  
            			}
            			else
            			{ 
            			setupMode=0; 
            			textObject.text ="false";
            			PlayerPrefs.SetInt("setupData",0);
            			}
            			
            			
            		}
            }	
				
			
			}
			
		}
	}
