/*
 * Shows and toggles a saved on/off flag. Start reads the PlayerPrefs key arcadeData into
 * arcadeMode and writes "true" or "false" into the TextMesh on the same object. Update flips the
 * flag when a mouse click hits the collider named arcadeModeOnOf, and saves the new value at once.
 */
using System;
using UnityEngine;

[Serializable]
public class arcadeModeButton : MonoBehaviour
{
    public TextMesh textObject;
    public int arcadeMode;
    public GameObject cameraObject;
    
    public virtual void Start()
    {
        textObject = (TextMesh) gameObject.GetComponent(typeof(TextMesh));
        // The default of 1 means that, with no saved key, the label shows "true".
        arcadeMode = PlayerPrefs.GetInt("arcadeData", 1);
        if (arcadeMode == 0)
        {
            textObject.text = "false";
        }
        else
        {
            textObject.text = "true";
        }
    }
    
    public virtual void Update()
    {
        if (Input.GetButtonDown("Mouse0"))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only hits within 100 units of the main camera count.
            if (Physics.Raycast(ray, out hit, 100f) && hit.collider.gameObject.name == "arcadeModeOnOf")
            {
                if (arcadeMode == 0)
                {
                    arcadeMode = 1;
                    textObject.text = "true";
                    PlayerPrefs.SetInt("arcadeData", 1);
                }
                else
                {
                    arcadeMode = 0;
                    textObject.text = "false";
                    PlayerPrefs.SetInt("arcadeData", 0);
                }
            }
        }
    }
}
