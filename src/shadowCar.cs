/*
 * Awake classifies the runtime platform: 1 for iPhone and Android, 0 for the other players listed,
 * and any unlisted platform keeps the serialized platformType. Start then hides this object's
 * renderer on every platform, so the platform value does not change what is shown.
 */
using System;
using UnityEngine;

[Serializable]
public class shadowCar : MonoBehaviour
{
	public int platformType;
	
	public virtual void Awake()
	{
		fcPlatformType();
	}
	
	public virtual void Start()
	{
		gameObject.renderer.enabled = false;
		if (platformType == 0)
		{
			gameObject.renderer.enabled = false;
		}
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void fcPlatformType()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			platformType = 0;
		}
		if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			platformType = 0;
		}
		if (Application.platform == RuntimePlatform.WindowsWebPlayer)
		{
			platformType = 0;
		}
		if (Application.platform == RuntimePlatform.OSXEditor)
		{
			platformType = 0;
		}
		if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			platformType = 0;
		}
		if (Application.platform == RuntimePlatform.OSXDashboardPlayer)
		{
			platformType = 0;
		}
		if (Application.platform == RuntimePlatform.OSXWebPlayer)
		{
			platformType = 0;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			platformType = 1;
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			platformType = 1;
		}
		if (Application.platform == RuntimePlatform.NaCl)
		{
			platformType = 0;
		}
		if (Application.platform == RuntimePlatform.FlashPlayer)
		{
			platformType = 0;
		}
	}
}
