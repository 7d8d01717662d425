/*
 * Start calls fcChangeCarColor, whose body is empty, so nothing changes.
 */
using System;
using UnityEngine;

[Serializable]
public class playerManagerWindowTexture : MonoBehaviour
{
	public virtual void Start()
	{
		fcChangeCarColor();
	}

	public virtual void Update()
	{
	}

	public virtual void fcChangeCarColor()
	{
	}
}
