using UnityEngine;

public class playRendererOff : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	/// <summary>
	/// Passing true enables the renderer and false disables it.
	/// </summary>
	public void fcPlayRendererOff(bool _off)
	{
	this.gameObject.renderer.enabled = _off;	
	}
}
