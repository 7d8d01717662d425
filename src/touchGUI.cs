/*
 * Sizes, places and distributes the on-screen brake and handbrake buttons. Awake sets platformType
 * and derives a square button size from the screen DPI. Start fetches both GUITextures, sets their
 * pixelInset and broadcasts them through the root hierarchy, and on desktop it hides them and
 * clears their textures. startCanMove(true) reactivates both buttons, and stopCarAfterRace clears
 * their textures.
 */
using System;
using UnityEngine;

[Serializable]
public class touchGUI : MonoBehaviour
{
	public Transform brake;

	public Transform handBrake;

	public GUITexture brakeTexture;

	public GUITexture handBrakeTexture;

	public int platformType;

	public float dpi = 100f;

	public int buttonWidth;

	public int buttonHeight;

    public virtual void Awake()
    {
        fcPlatformType();
        // Screen.dpi is 0 when the device does not report it, so 100 is assumed. At 326 dpi the
        // button is (int)(326*0.6) = 195 pixels; with the fallback it is 60.
        if (Screen.dpi == 0)
            dpi = 100;
        else
            dpi = Screen.dpi;
        buttonWidth = (int)(dpi * 0.6f);
        buttonHeight = buttonWidth;
    }

    public virtual void Start()
    {
        Rect rect;
        brakeTexture = (GUITexture)brake.GetComponent(typeof(GUITexture));
        handBrakeTexture = (GUITexture)handBrake.GetComponent(typeof(GUITexture));

        rect = brakeTexture.pixelInset;
        rect.width = buttonWidth;
        rect.height = buttonHeight;
        // The brake button is pushed against the right screen edge, while the handbrake keeps its
        // existing inset x; both use y 254.
        rect.x = Screen.width - buttonWidth;
        rect.y = 254;
        brakeTexture.pixelInset = rect;

        rect = handBrakeTexture.pixelInset;
        rect.width = buttonWidth;
        rect.height = buttonHeight;
        rect.y = 254;
        handBrakeTexture.pixelInset = rect;

        // Sends the textures to every component under the root that defines these methods; with
        // the default options, Unity logs an error if none does.
        transform.root.BroadcastMessage("setBrakeGUI", brakeTexture);
        transform.root.BroadcastMessage("setHandBrakeGUI", handBrakeTexture);

        // startCanMove(true) later sets these active again, but the cleared textures stay null.
        if (platformType == 0)
        {
            brakeTexture.active = false;
            handBrakeTexture.active = false;
            ((GUITexture)brake.GetComponent(typeof(GUITexture))).texture = null;
            ((GUITexture)handBrake.GetComponent(typeof(GUITexture))).texture = null;
        }
    }

	public virtual void Update()
	{
	}

	public virtual void stopCarAfterRace()
	{
		((GUITexture)brake.GetComponent(typeof(GUITexture))).texture = null;
		((GUITexture)handBrake.GetComponent(typeof(GUITexture))).texture = null;
	}

	public virtual void startCanMove(bool _canMove)
	{
		// Passing false leaves the buttons as they are.
		if (_canMove == true)
		{
			brakeTexture.active = true;
			handBrakeTexture.active = true;
		}
	}

	/// <summary>
	/// Platforms not listed leave platformType at its current value.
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
