// Stand-in for the Unity engine, so that the game's scripts build and run outside it: the physics,
// camera, sound and particle components they use. It is not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public float maxAngularVelocity;
        public Vector3 centerOfMass;
        public bool freezeRotation;
        // What the scripts pushed in the last FixedUpdate, for the host to read; nothing integrates it.
        public readonly List<Vector3> forces = new List<Vector3>();
        public readonly List<Vector3> torques = new List<Vector3>();
        public void AddForceAtPosition(Vector3 force, Vector3 position) { forces.Add(force); }
        public void AddRelativeTorque(Vector3 torque) { torques.Add(torque); }
    }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    public class WheelCollider : Component
    {
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };

        // The ground is the plane y = 0, and the slip is the car's velocity across the wheel.
        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit();
            Vector3 centre = transform.position;
            if (centre.y > radius + suspensionDistance) return false;
            hit.point = new Vector3(centre.x, 0, centre.z);
            Transform car = transform;
            while (car && !car.GetComponent<Rigidbody>()) car = car.parent;
            if (car) hit.sidewaysSlip = transform.InverseTransformDirection(car.GetComponent<Rigidbody>().velocity).x;
            return true;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }
}
