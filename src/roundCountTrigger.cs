/*
 * Reports the player entering this checkpoint by broadcasting its idTCountTrigger to
 * chechLoopOrderCount.
 */
using System;
using UnityEngine;

[Serializable]
public class roundCountTrigger : MonoBehaviour
{
	public int idTCountTrigger;
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.collider.gameObject.CompareTag("Player"))
		{
			transform.root.BroadcastMessage("chechLoopOrderCount", idTCountTrigger);
		}
	}
}
