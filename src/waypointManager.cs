/*
 * In Start, collects every descendant transform as a waypoint, optionally hiding its renderer and
 * turning it 180 degrees about Y.
 */
using System;
using UnityEngine;

[Serializable]
public class waypointManager : MonoBehaviour
{
    public Transform[] waypoints;
    public bool rotate;
    public bool disableRender;
    
    public waypointManager()
    {
        disableRender = true;
    }
    
    public virtual void Awake() {}
    
    public virtual void Start()
    {
        UnityScript.Lang.Array childTransforms = (UnityScript.Lang.Array) transform.GetComponentsInChildren(typeof(Transform));
        // GetComponentsInChildren lists this object's own Transform first, so removing index 0
        // keeps only the descendants, nested ones included.
        childTransforms.RemoveAt(0);
        waypoints = (Transform[]) childTransforms.ToBuiltin(typeof(Transform));
        for (int i = 0; i < waypoints.Length; i++)
        {
            if (disableRender)
            {
                // When disableRender is true, each waypoint needs a renderer.
                waypoints[i].gameObject.renderer.enabled = false;
            }
            if (rotate)
            {
                Vector3 angles = waypoints[i].eulerAngles;
                angles.y += 180;
                waypoints[i].eulerAngles = angles;
            }
        }
    }
    
    public virtual void Update() {}
}
