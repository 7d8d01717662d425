/*
 * Hides itself on mobile. Start classifies the running platform through fcPlatformType and, when
 * the result is 1, deactivates this object and turns off renderPart's renderer.
 */
using System;
using UnityEngine;

[Serializable]
public class exitButton : MonoBehaviour
{
    public GameObject renderPart;
    public int platformType;
    
    public virtual void Start()
    {
        fcPlatformType();
        if (platformType == 1)
        {
            // SetActiveRecursively also deactivates all children, while renderPart's renderer is
            // switched off on its own, which covers it even when it is not a child.
            gameObject.SetActiveRecursively(false);
            renderPart.renderer.enabled = false;
        }
    }
    
    public virtual void Update() {}
    
    /// <summary>
    /// iPhone and Android give 1, and every other listed platform gives 0. A platform not listed
    /// leaves platformType at whatever value it already held.
    /// </summary>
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
        if (Application.platform == RuntimePlatform.OSXWebPlayer)
        {
            platformType = 0;
        }
        if (Application.platform == RuntimePlatform.OSXDashboardPlayer)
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
