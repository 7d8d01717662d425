/*
 * Turns a click on one of five skin buttons, carSkin1 to carSkin5, into a skin index from 0 to 4.
 * It broadcasts that index from the root, then asks listeners to recolour the car.
 */
using UnityEngine;

[System.Serializable]
public class menuCarsSkins : MonoBehaviour {
	
	//skins menu cars
	public int skinIndex; //Used in arrays on next script functions!
	
	public GameObject cameraObject;
	
	public virtual void Start (){
	}
	
	//rejestrowanie klikniec
	public virtual void Update (){
		if (Input.GetButtonDown ("Mouse0")) {
		RaycastHit hit;
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The ray reaches only 100 units, so farther buttons are ignored.
			if (Physics.Raycast(ray, out hit, 100)) {
				if (hit.collider.gameObject.name == "carSkin1"){
					skinIndex = 0;
					// The index is broadcast first so that mainMenu.skinIndex, saved on Play, is
					// set before fcChangeCarColorMenu is broadcast.
					this.transform.root.BroadcastMessage("setCarTextureIndex",skinIndex);
					this.transform.root.BroadcastMessage("fcChangeCarColorMenu");
				}
				if (hit.collider.gameObject.name == "carSkin2"){
					skinIndex = 1;
					this.transform.root.BroadcastMessage("setCarTextureIndex",skinIndex);
					this.transform.root.BroadcastMessage("fcChangeCarColorMenu");
				}
				if (hit.collider.gameObject.name == "carSkin3"){
					skinIndex = 2;
					this.transform.root.BroadcastMessage("setCarTextureIndex",skinIndex);
					this.transform.root.BroadcastMessage("fcChangeCarColorMenu");
				}	
				if (hit.collider.gameObject.name == "carSkin4"){
					skinIndex = 3;
					this.transform.root.BroadcastMessage("setCarTextureIndex",skinIndex);
					this.transform.root.BroadcastMessage("fcChangeCarColorMenu");
				}
				if (hit.collider.gameObject.name == "carSkin5"){
					skinIndex = 4;
					this.transform.root.BroadcastMessage("setCarTextureIndex",skinIndex);
					this.transform.root.BroadcastMessage("fcChangeCarColorMenu");
				}
			} 
		}
	}
}
