/*
 * Turns this object into a trigger box; when an object tagged Player enters, it broadcasts
 * CPKolize with this transform from the hierarchy root, and fcNewDistance with newResetDistance
 * when changeResetDistance is set.
 */
using UnityEngine;

public class detectCollisionEnterCP : MonoBehaviour 
{

public bool changeResetDistance;
public float newResetDistance = 600;
public BoxCollider empyBocCol;
public int colliderSize=200;


	void Start()
	{
	empyBocCol = (BoxCollider) gameObject.GetComponent(typeof(BoxCollider));
    	if(empyBocCol==null) gameObject.AddComponent(typeof(BoxCollider));

   		transform.collider.isTrigger = true; 
    	
     	// Fetched again because the field stays null when the collider was just added.
     	BoxCollider box = GetComponent(typeof(BoxCollider)) as BoxCollider;
        box.size = new Vector3(colliderSize,30,1);		
    			
	}
	 
    void OnTriggerEnter(Collider hit)
    {
               
       if (hit.gameObject.tag == "Player") 
       {
      	
		transform.root.BroadcastMessage("CPKolize",transform);
		
		if(changeResetDistance)transform.root.BroadcastMessage("fcNewDistance",newResetDistance);
       }
       	
    }
    

	
	
	/// <summary>
	/// Takes effect only if called before Start, which reads colliderSize once to size the box.
	/// </summary>
	public void setColliderSice(int _size)
	{
	
	colliderSize = _size;
	}
}
