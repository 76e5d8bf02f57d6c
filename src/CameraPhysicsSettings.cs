/*
 * Adjusts a CameraPhysics orbit camera on the same object according to the speed of the Player
 * car. Start stores the orbit's original height, offset, distance and damping, along with the
 * camera's field of view. Each Update then widens the view, shakes the target offset or changes
 * the damping, depending on which of the three flags are set.
 */
using UnityEngine;

[System.Serializable]
public class CameraPhysicsSettings : MonoBehaviour
{

    private CameraPhysics Orbit;
    private GameObject Car;
    private Camera Kamera;

    public float DistanceLimit;
    public float Mph;

    float Distance; // Varsayılan Değer
    float FieldOfView;
    float RotationCM;
    float RotationCMR;

    float RotationYAR;
    float RotationYA = 1.58f;
    float RotationYE = 1.62f;
    float RotationYER = -0.02f;
    float TargetHeight; // Varsayılan Değer
    float TargetRight; // Varsayılan Değer

    float RotationDampening;

    public bool ShakeBool;
    public bool DistanceBool;
    public bool RotationBool;

    float MphSpeed;


    void Start()
    {
        Car = GameObject.FindGameObjectWithTag("Player");
        Orbit = this.gameObject.GetComponent<CameraPhysics>();
        RotationDampening = Orbit.rotationDampening;
        TargetHeight = Orbit.targetHeight;
        TargetRight = Orbit.targetRight;
        Distance = Orbit.distance;
        Kamera = this.gameObject.GetComponent<Camera>();
        FieldOfView = this.gameObject.GetComponent<Camera>().fieldOfView;
    }

    // Update is called once per frame
    void Update()
    {

        // There are two speed scales: Mph (times 6) drives the field of view, and MphSpeed (times
        // 2.6, the car's own display scale) drives the thresholds.
        Mph = (Car.GetComponent<Rigidbody>().velocity.magnitude) * 6;
        MphSpeed = (Car.GetComponent<Rigidbody>().velocity.magnitude) * 2.6f;
        RotationCM = Random.Range(RotationYA, RotationYE);
        RotationCMR = Random.Range(RotationYAR, RotationYER);

        if (DistanceBool)
        {
            // E.g. 20 m/s gives an Mph of 120 and adds 4.8 degrees; the result is capped at 65.
            Kamera.gameObject.GetComponent<Camera>().fieldOfView = FieldOfView + Mph / 25;
            if (Kamera.gameObject.GetComponent<Camera>().fieldOfView > 65) Kamera.gameObject.GetComponent<Camera>().fieldOfView = 65;
        }
        
        if (ShakeBool)
        {
            // Shake replaces the height and offset with fresh random values each frame rather than
            // adding to them; at or below 60 the stored values are put back.
            if (MphSpeed > 60) Oynat();
            else
            {
                Orbit.targetHeight = TargetHeight;
                Orbit.targetRight = TargetRight;

            }
        }
        if (RotationBool)
        {
            RotationDamping();
        }

    }
    public void Oynat()
    {
        Orbit.targetHeight = RotationCM;
        Orbit.targetRight = RotationCMR;
    }
    public void RotationDamping()
    {
        // Exactly 30 or 63 match no band and restore the damping stored at Start.
        if (MphSpeed < 30) Orbit.rotationDampening = 2.5f;
        else if (MphSpeed > 30 && MphSpeed < 63) Orbit.rotationDampening = 3f;
        else if (MphSpeed > 63) Orbit.rotationDampening = 3.9f;
        else Orbit.rotationDampening = RotationDampening;
    }
}
