/*
 * Opens wwwPage through Application.OpenURL when a click's ray, within 100 units, hits the object
 * named wwwWeb.
 */
using UnityEngine;

[System.Serializable]
public class openWWW : MonoBehaviour {

	public string wwwPage = "http://unity3d.com/"; 
	
	public virtual void Start () { }
	public virtual void Update () {
		if (Input.GetButtonDown ("Mouse0")) {
		RaycastHit hit;
		var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
 
		if (Physics.Raycast(ray, out hit, 100)) {
			if (hit.collider.gameObject.name == "wwwWeb")
				Application.OpenURL(wwwPage);
			}
		}
	}
}
