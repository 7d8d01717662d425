/*
 * On the first entry by a Player-tagged collider, takes the speed from that collider's grandparent
 * rigidbody, gives every gate part a collider and a light rigidbody, schedules this object's
 * destruction after three seconds and pushes nearby rigidbodies outward.
 */
using UnityEngine;
using System.Collections;

public class gateCrasherTriggerBox : MonoBehaviour 
{

public GameObject[] gateCrasherParts;
public bool entered;

public float radius = 5f;
public float power = 10f;

public int partIndex;


	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	
	}
	
	public void addPhysics()
	{
	
	// The partIndex field is the counter, so it ends equal to the number of parts.
	for(partIndex = 0;partIndex<gateCrasherParts.Length;partIndex++)
		{

		gateCrasherParts[partIndex].AddComponent(typeof(BoxCollider));
		gateCrasherParts[partIndex].AddComponent(typeof(Rigidbody));
		gateCrasherParts[partIndex].GetComponent<Rigidbody>().mass = 0.1f;
		
		
		}
	}
	

	public float calculatePower;
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player")&&!entered)
		{
		// Assumes the rigidbody sits two levels above the player collider; a speed of 20 gives
		// power 28.
		calculatePower = other.transform.parent.parent.rigidbody.velocity.magnitude;
		power = calculatePower*1.4f;
	
		entered = true;
		
		addPhysics();
		
		StartCoroutine(destroyThisObject());
		
		explosion();
		
		}
	
	}
	
	public IEnumerator destroyThisObject()
	{
	 yield return new WaitForSeconds(3);
	Destroy(gameObject);
	}
	
	public void explosion() 
	{
	Vector3 explosionPos = transform.position;
    Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
    foreach (Collider hit in colliders) 
    {
        if (!hit)
            continue;
            
    
        if (hit.rigidbody)
            hit.rigidbody.AddExplosionForce(power, explosionPos, radius, 3.0f);
    }
	} 
}
