using System;
using UnityEngine;

/// <summary>
/// Serializable lets Unity save these public fields and show them in the Inspector.
/// </summary>
[Serializable]
public class WheelVisualData
{
    public float colliderOffset;
    public float skidmarkOffset;
    public Vector3 wheelVelocity;
    public Vector3 groundSpeed;
    public float angularVelocity;
    public float lastSuspensionForce;
    public float suspensionStress;
    public int lastSkidmark;
    public float skidmarkTime;
    public float skidSmokeTime;
    public Vector3 skidSmokePos;
    public float skidSmokeIntensity;
    public float skidValue;
    public bool isGrounded;

    /// <summary>
    /// Fields not set here keep C# defaults of zero.
    /// </summary>
    public WheelVisualData()
    {
        wheelVelocity = Vector3.zero;
        groundSpeed = Vector3.zero;
        lastSkidmark = -1;
        // Records the game time in seconds at the moment of construction.
        skidSmokeTime = Time.time;
        skidSmokePos = Vector3.zero;
        // A new wheel starts out counted as grounded.
        isGrounded = true;
    }
}
