/*
 * Lets the player step through the typeString labels with two arrow colliders. The chosen index is
 * saved under carControllTypeData on every step, and Start reads it back.
 */
using System;
using UnityEngine;

[Serializable]
public class carControllTypeMenu : MonoBehaviour
{
    public string[] typeString;
    public int typeIndex;
    public TextMesh controllTypeText;
    
    public virtual void Start()
    {
        typeIndex = PlayerPrefs.GetInt("carControllTypeData", 0);
        // The stored index is used without a range check, so it must lie within typeString.
        controllTypeText.text = typeString[typeIndex];
    }
    
    public virtual void Update()
    {
        if (Input.GetButtonDown("Mouse0"))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100f))
            {
                // Both arrows are bounded: left stops at 0 and right at typeString.Length - 1.
                // With three labels the index stays in 0..2, and extra clicks do nothing.
                if (hit.collider.gameObject.name == "carControllArrowLeft" && typeIndex > 0)
                {
                    typeIndex--;
                    controllTypeText.text = typeString[typeIndex];
                    PlayerPrefs.SetInt("carControllTypeData", typeIndex);
                }
                if (hit.collider.gameObject.name == "carControllArrowRight" && typeIndex < typeString.Length - 1)
                {
                    typeIndex++;
                    controllTypeText.text = typeString[typeIndex];
                    PlayerPrefs.SetInt("carControllTypeData", typeIndex);
                }
            }
        }
    }
}
