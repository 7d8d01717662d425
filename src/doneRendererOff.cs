/*
 * fcDoneRendererOff writes its argument straight to renderer.enabled, so passing true shows the
 * object.
 */
using System;
using UnityEngine;

[Serializable]
public class doneRendererOff : MonoBehaviour
{
    public virtual void Start() {}
    
    public virtual void Update() {}
    
    public virtual void fcDoneRendererOff(bool _off)
    {
        gameObject.renderer.enabled = _off;
    }
}
