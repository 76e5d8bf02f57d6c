/*
 * Relays hand brake and drift buttons to the BrakePhysics components on the four wheels, which
 * Start finds by their tags. The hand brake methods set HandBraker on all four wheels at once.
 */
using UnityEngine;

[System.Serializable]
public class MobilHandBrake : MonoBehaviour
{
    private BrakePhysics WheelFL;
    private BrakePhysics WheelFR;
    private BrakePhysics WheelRL;
    private BrakePhysics WheelRR;
    void Start()
    {
        WheelFL = GameObject.FindGameObjectWithTag("WheelFL").GetComponent<BrakePhysics>();
        WheelFR = GameObject.FindGameObjectWithTag("WheelFR").GetComponent<BrakePhysics>();
        WheelRL = GameObject.FindGameObjectWithTag("WheelRL").GetComponent<BrakePhysics>();
        WheelRR = GameObject.FindGameObjectWithTag("WheelRR").GetComponent<BrakePhysics>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void HandBrakeTrue()
    {
        WheelFL.HandBraker = true;
        WheelFR.HandBraker = true;
        WheelRL.HandBraker = true;
        WheelRR.HandBraker = true;

    }

    public void HandBrakeFalse()
    {
        WheelFL.HandBraker = false;
        WheelFR.HandBraker = false;
        WheelRL.HandBraker = false;
        WheelRR.HandBraker = false;
    }

    public void DriftAktif()
    {
        // Each wheel's flag is flipped on its own, so wheels that start out of step stay out of
        // step.
        WheelFL.DriftBool = !WheelFL.DriftBool;
        WheelFR.DriftBool = !WheelFR.DriftBool;
        WheelRL.DriftBool = !WheelRL.DriftBool;
        WheelRR.DriftBool = !WheelRR.DriftBool;
    }
}
