/*
 * On enable, shows desctription and broadcasts fo as the chosen level.
 */
using UnityEngine;

[System.Serializable]
public class mapID : MonoBehaviour {

	public int fo;
	public string desctription;
	public TextMesh mapInfoText; 

	public virtual void Start () {
	}

	public virtual void Update () {
	}

	public virtual void OnEnable () {
		if (mapInfoText != null)
			mapInfoText.text = desctription;
		// mainMenu.setLevelID takes fo as both levelToLoad and mapIndex.
		this.transform.root.BroadcastMessage("setLevelID", fo);
	}
}
