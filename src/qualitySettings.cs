/*
 * Configures rendering for the current platform and quality level when the scene loads. Awake
 * keeps the screen awake, reads Unity's quality level and applies the saved fog setting and detail
 * level. It then sets platformType to 0 for desktop and web players or 1 for iPhone and Android,
 * and sets shadow strength and bias. Start relies on those fields: only on platform 0 does it tint
 * sceneMaterials with colorDark and call fcSetStandAloneQuality, which turns post effects on or
 * off by quality level.
 */
using System;
using UnityEngine;

[Serializable]
public class qualitySettings : MonoBehaviour
{
    public Camera mainCameraObject;

    public int platformType;

    public int detailyQuality;

    public GameObject[] objectToSpawn;

    public BloomAndLensFlares bloom;

    public SSAOEffect ssaoe;

    public AntialiasingAsPostEffect aaEffect;

    public int fogON;

    public Material[] sceneMaterials;

    public Color colorDark;

    public Light sceneLight;

    public int qualityLevel;

    public virtual void Awake()
    {
        // A value of -1 is SleepTimeout.NeverSleep, which keeps the display on during play.
        Screen.sleepTimeout = -1;
        qualityLevel = QualitySettings.GetQualityLevel();

        fcLoadSettings();
        fcPlatformType();
        // On desktop, fcSetStandAloneQuality later raises shadowStrength to 1, so 0.46 stays in
        // effect only on other platforms.
        sceneLight.shadowStrength = 0.46f;
        sceneLight.shadowBias = 0.6f;
    }

    public virtual void Start()
    {
        if (platformType == 0)
        {
            // Null entries are skipped, so empty slots in the array are allowed.
            for (int i = 0; i < sceneMaterials.Length; i++)
                if (sceneMaterials[i] != null)
                    sceneMaterials[i].color = colorDark;
            fcSetStandAloneQuality();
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
            fcSetUpiOSQuality();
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

	public virtual void fcSetUpiOSQuality()
	{
	}

	public virtual void fcSetStandAloneQuality()
	{
        // Fog is forced on here, overriding the FogONData value applied in fcLoadSettings.
        RenderSettings.fog = true;
        sceneLight.shadowStrength = 1;
        sceneLight.shadowSoftness = 4;
        sceneLight.shadowSoftnessFade = 1;

        // Level 3 enables bloom only, 4 adds SSAO and camera HDR, and 5 or more adds antialiasing.
        // At levels 3 or 4, effects that are not enabled keep their Inspector state, since only
        // levels 0 to 2 switch them off.
        if (qualityLevel > 2)
        {
            bloom.enabled = true;
            if (qualityLevel > 3)
            {
                bloom.enabled = true;
                ssaoe.enabled = true;
                mainCameraObject.hdr = true;
            }
            if (qualityLevel > 4)
                aaEffect.enabled = true;
        }
        else
        {
            bloom.enabled = false;
            ssaoe.enabled = false;
            mainCameraObject.hdr = false;
            aaEffect.enabled = false;
        }
	}

	public virtual void fcLoadSettings()
    {
        // The current fogON value is the fallback when nothing is saved; 1 turns fog on, and any
        // other value turns it off.
        fogON = PlayerPrefs.GetInt("FogONData", fogON);
        if (fogON == 1)
            RenderSettings.fog = true;
        else
            RenderSettings.fog = false;

        detailyQuality = PlayerPrefs.GetInt("DetailQualityData", 0);
    }

	public virtual void fcSetObjectQaulity()
	{
        if (detailyQuality == 1)
        {
        }
	}
}
