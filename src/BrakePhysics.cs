/*
 * Drives the handbrake and drift of the WheelCollider on its own object: every physics step sets
 * brake torque to 5000 or 0, and sideways stiffness to half or all of the value read once in
 * Start.
 */
using UnityEngine;

[System.Serializable]
public class BrakePhysics : MonoBehaviour
{
    public bool HandBraker;
    public bool DriftBool;

    private WheelCollider Wheel;
    private float HandBrakeTorgue = 5000;
    private float DriftStiffness = 0.5f;
    float Stiffness; // Varsayılan Değer

    void Start()
    {
        Wheel = GetComponent<WheelCollider>();
        Stiffness = Wheel.sidewaysFriction.stiffness;
    }

    void FixedUpdate()
    {
        if (HandBraker) Wheel.brakeTorque = HandBrakeTorgue;
        else Wheel.brakeTorque = 0;

        // While drifting the wheel keeps only a part of its starting sideways grip.
        WheelFrictionCurve Friction = Wheel.sidewaysFriction;
        if (DriftBool) Friction.stiffness = Stiffness * DriftStiffness;
        else Friction.stiffness = Stiffness;
        Wheel.sidewaysFriction = Friction;
    }
}
