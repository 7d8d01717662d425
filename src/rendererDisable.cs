using UnityEngine;

public class rendererDisable : MonoBehaviour 
{

void Start () 
	{
	// Hides this object's mesh from the start while the object stays active.
	this.renderer.enabled=false;		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
