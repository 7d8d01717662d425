/*
 * Holds per-wheel settings and tracking state and has no behavior of its own; lastSkidmark starts
 * at -1 and the vectors start at zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Wheel
{
    public WheelCollider collider;
    public Transform wheelGraphic;
    public Transform tireGraphic;
    public bool driveWheel;
    public bool steerWheel;
    public int lastSkidmark = -1;
    public Vector3 lastEmitPosition = Vector3.zero;
    public float lastEmitTime;
    public Vector3 wheelVelo = Vector3.zero;
    public Vector3 groundSpeed = Vector3.zero;
}
