/*
 * Counts laps from checkpoint ids entered in the order 1, 2, 3, where each step also needs the
 * previous id to be the one just before it. roundCountTrigger objects and this object's own
 * trigger feed chechLoopOrderCount. The first full sequence broadcasts the start time; each later
 * one broadcasts MainLoopCount.
 */
using System;
using UnityEngine;

[Serializable]
public class roundCountMain : MonoBehaviour
{
	public int lastID;
	public int loopCount;
	public int idTCountTrigger = 3;
	public bool firstTrigger;
	public bool secondTrigger;
	public bool thirdTrigger;
	public bool startEnter = true;
	public int maxLoopDetectLocal = 1;
	
	public virtual void Update()
	{
	}
	
	public virtual void chechLoopOrderCount(int id)
	{
		// Step 1 needs lastID 3, so counting begins only after checkpoint 3. Since lastID updates
		// on every call, re-entering any checkpoint breaks the chain.
		if (id == 1)
		{
			if (!secondTrigger && !thirdTrigger && lastID != 2 && lastID == 3)
			{
				firstTrigger = true;
			}
		}
		if (id == 2)
		{
			if (firstTrigger && !thirdTrigger && lastID != 3 && lastID == 1)
			{
				secondTrigger = true;
			}
		}
		if (id == 3)
		{
			if (secondTrigger && firstTrigger && lastID != 1 && lastID == 2)
			{
				thirdTrigger = true;
			}
		}
		lastID = id;
		if (firstTrigger && secondTrigger && thirdTrigger)
		{
			if (startEnter)
			{
				transform.root.BroadcastMessage("fcFirtsEnterTime", Time.time);
			}
			else
			{
				transform.root.BroadcastMessage("MainLoopCount");
			}
			startEnter = false;
			loopCount++;
			firstTrigger = false;
			secondTrigger = false;
			thirdTrigger = false;
		}
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.collider.gameObject.CompareTag("Player"))
		{
			chechLoopOrderCount(idTCountTrigger);
		}
	}
	
	public virtual void fcMaxLoopDetectLocal(int _maxLoopDetectLocal)
	{
		maxLoopDetectLocal = _maxLoopDetectLocal;
	}
	
	public virtual void resetLoopPlayerAfterRace()
	{
	}
}
