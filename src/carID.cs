/*
 * Whenever the object is enabled, it shows its desctription text and broadcasts fj as setCarID to
 * every object under the same root.
 */
using System;
using UnityEngine;

[Serializable]
public class carID : MonoBehaviour
{
    public int fj;
    public string desctription;
    public TextMesh carInfoText;
    
    public virtual void Start() {}
    
    public virtual void Update() {}
    
    public virtual void OnEnable()
    {
        carInfoText.text = desctription;
        transform.root.BroadcastMessage("setCarID", fj);
    }
}
