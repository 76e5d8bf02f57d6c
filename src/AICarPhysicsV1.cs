/*
 * Drives an AI car along a chain of waypoints using four WheelColliders. Each physics step,
 * FixedUpdate runs throttle, engine pitch, skid and light effects, braking, anti-roll forces,
 * steering limits and path following in a fixed order. These steps share state through fields: Mph
 * (set in Update), Vertical, Brake, Control and SteerAngle. The car holds still for a countdown,
 * then drives at a fixed throttle and stops for two seconds each time Zaman runs out. Start must
 * run first, since it fetches the Rigidbody and may pick pathGroup by tag.
 */
using UnityEngine;
using System.Collections;

#pragma warning disable
[System.Serializable]
public class AICarPhysicsV1 : MonoBehaviour
{


    [Header("Wheel Settings")]
    public WheelCollider WheelColliderFL;
    public WheelCollider WheelColliderFR;
    public WheelCollider WheelColliderRL;
    public WheelCollider WheelColliderRR;

    [Header("Steer Settings")]
    public float SteerAngle = 10;
    public float MinSteeringAngle = 15;
    public float MiddleSteeringAngle = 5;
    public float MaxSteeringAngle = 3.5f;
    public float AntiRoll = 10000.0f;
    public int EnemyInt;

    [Header("Configurations")]
    public int CurrentGear = 0;
    public int[] GearRatio;
    public float EngineTorque = 600;
    public float MaxSpeed = 150;
    public float BackSpeed = 40;
    public float BrakeTorgue = 500;
    public float AutoBrakeTorgue = 3000;
    public bool AutoBrake = true;
    public Transform COM;
    public bool Control = false;
    private Rigidbody RigidbodyF;

    [Header("Light Settings")]
    public GameObject HeadLights;
    public GameObject BrakeLight;
    public bool Brake;

    [Header("Sound Settings")]
    public AudioSource EngineClip;
    public AudioSource SkidClip;

    [Header("Axis Settings")]
    public float Horizontal;
    public float Vertical;

    [Header("DashBoard Settings")]
    public float Mph;
    string StringMph;

    [Header("Prefab Settings")]
    public GameObject SkidPrefab;

    [Header("AI Car Settings")]
    public Transform pathGroup;
    public int currentPathObj = 0;
    public float distFromPath = 20;
    public UnityScript.Lang.Array path;

    [Header("Special Settings")]
    public float Zaman = 20;
    float CountDownFloat = 3;
    public string CountDown;
    public bool Crash;
    public float Deger = 10;
    // Use this for initialization
    void Start()
    {
        RigidbodyF = GetComponent<Rigidbody>();
        RigidbodyF.maxAngularVelocity = 5.0f;
        // The centre of mass is COM's local position scaled axis by axis by this object's
        // localScale; e.g. COM at (0, -0.5, 0.2) with a scale of 2 gives (0, -1, 0.4).
        RigidbodyF.centerOfMass = new Vector3(COM.localPosition.x * transform.localScale.x, COM.localPosition.y * transform.localScale.y, COM.localPosition.z * transform.localScale.z);
        Control = false;
        // Only EnemyInt values 1 and 2 pick a tagged path; any other value keeps the pathGroup set
        // in the Inspector.
        if (EnemyInt == 1) pathGroup = GameObject.FindGameObjectWithTag("PathEnemy1").GetComponent<Transform>();
        if (EnemyInt == 2) pathGroup = GameObject.FindGameObjectWithTag("PathEnemy2").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Speed in display units is metres per second times 2.6, so 10 m/s reads 26.
        Mph = RigidbodyF.velocity.magnitude * 2.6f;
        // MotorSettings parses this rounded string for its speed caps.
        StringMph = Mph.ToString("0");

    }

    void FixedUpdate()
    {
        // Because the coroutine is started by name on every step, a new run begins each physics
        // step, and each run executes up to its first yield at once.
        StartCoroutine("MotorSettings");
        GearsSettings();
        SkidSettings();
        LightSettings();
        BrakeSettings();
        AntiRollBars();
        SteerSettings();
        WheelSlip();
        // GetPath must run before GetSteer, which indexes the path list that GetPath builds.
        GetPath();
        GetSteer();

    }
    IEnumerator MotorSettings()
    {
        // Inside a physics step Time.deltaTime is the fixed step, so the count falls by about 0.87
        // per second and drops below zero after roughly 3.5 seconds.
        if (CountDownFloat > 0) CountDownFloat -= (Time.deltaTime / 3) * 2.6f;
        CountDown = CountDownFloat.ToString("0");
        // While the brake holds, the other runs leave Zaman alone and give no throttle, so only
        // one run waits.
        if (CountDownFloat < 0 && !Brake)
        {
            Control = true;
            // Zaman falls by 2 per second, so from 20 it runs out after about 10 seconds of
            // driving; both flags then hold the car for a two-second wait before Zaman is reset to
            // 20.
            Zaman -= Time.deltaTime * 2;
            if (Zaman < 0)
            {
                Brake = true;
                Control = false;
                // WaitForSeconds counts scaled time, so the stop lasts longer if Time.timeScale is
                // lowered.
                yield return new WaitForSeconds(2);
                Brake = false;
                Control = true;
                Zaman = 20;
            }

        }
        // Throttle is either 0.9 or nothing; with the default EngineTorque of 600, each rear wheel
        // gets 540.
        if (Control) Vertical = 0.9f;
        else Vertical = 0;

        WheelColliderRL.motorTorque = EngineTorque * Vertical;
        WheelColliderRR.motorTorque = EngineTorque * Vertical;

        // Rear drive torque is cut once the parsed speed reaches MaxSpeed and comes back on a
        // later step once speed drops below it, so speed hovers at the cap.
        if (WheelColliderRL.motorTorque >= 1 && int.Parse(StringMph) >= MaxSpeed)
        {
            WheelColliderRL.motorTorque = 0;
            WheelColliderRR.motorTorque = 0;
        }

        if (WheelColliderRL.motorTorque <= -1 && int.Parse(StringMph) >= BackSpeed)
        {
            WheelColliderRL.motorTorque = 0;
            WheelColliderRR.motorTorque = 0;
        }

        if ((Vertical == 1 && Horizontal == 1 && Mph > 60 && AutoBrake) || (Vertical == 1 && Horizontal == -1 && Mph > 60 && AutoBrake))
        {
            WheelColliderRL.motorTorque = 0f;
            WheelColliderRR.motorTorque = 0f;
        }



    }

    void GearsSettings()
    {
        // Picks the first gear whose threshold exceeds Mph, or the top gear above them all, so
        // GearRatio must be ascending and non-empty.
        for (CurrentGear = 0; CurrentGear < GearRatio.Length - 1; CurrentGear++)
        {

            if (GearRatio[CurrentGear] > Mph)
            {


                break;
            }
        }
        float PrevGear = 0;
        float NextGear = 0;
        if (CurrentGear == 0) PrevGear = 0;
        else PrevGear = GearRatio[CurrentGear - 1];

        NextGear = GearRatio[CurrentGear];

        // Pitch runs from 1 at the lower threshold toward 2 at the upper one; e.g. thresholds {30,
        // 60, 90} and Mph 45 give gear 1 and (45-30)/(60-30)+1 = 1.5. Above the top threshold the
        // last gear is kept and pitch climbs past 2. Adjacent thresholds must differ, since their
        // gap is the divisor.
        float EnginePitch = ((Mph - PrevGear) / (NextGear - PrevGear)) + 1f;

        EngineClip.pitch = EnginePitch;



    }

    void SkidSettings()
    {
        WheelHit WHitR = new WheelHit();
        WheelColliderRR.GetGroundHit(out WHitR);

        // && binds tighter than ||, so this fires on rear-right sideways slip over 0.11 alone, or
        // on Brake while speed is above 15.
        if (Mathf.Abs(WHitR.sidewaysSlip) > 0.11f || Brake && Mph > 15)
        {
            SkidClip.enabled = true;
            SkidPrefab.gameObject.SetActive(true);
        }
        else
        {
            SkidClip.enabled = false;
            SkidPrefab.gameObject.SetActive(false);
        }

    }


    void LightSettings()
    {



        // This reads as (almost no throttle and almost stopped) or Brake.
        if (Vertical < 0.1f && Mph < 1f || Brake) BrakeLight.gameObject.SetActive(true);
        else BrakeLight.gameObject.SetActive(false);



    }
    void BrakeSettings()
    {
        // While Brake is set, drag keeps whatever value an earlier branch left.
        if (Brake)
        {

            WheelColliderFL.brakeTorque = BrakeTorgue;
            WheelColliderFR.brakeTorque = BrakeTorgue;
            WheelColliderRL.brakeTorque = BrakeTorgue;
            WheelColliderRR.brakeTorque = BrakeTorgue;
        }
        else if (Vertical == 0 && Mph < 50) RigidbodyF.drag = AutoBrakeTorgue;
        else if (Vertical == 0 && Mph > 50) RigidbodyF.drag = AutoBrakeTorgue + 0.1f;
        else
        {
            // Driving resets drag and releases all four brakes.
            RigidbodyF.drag = 0.05f;
            WheelColliderFL.brakeTorque = 0;
            WheelColliderFR.brakeTorque = 0;
            WheelColliderRL.brakeTorque = 0;
            WheelColliderRR.brakeTorque = 0;
        }



    }

    void SteerSettings()
    {

        // SteerAngle moves 4 degrees per second toward a limit chosen by speed: up to
        // MinSteeringAngle below 40, down to MiddleSteeringAngle between 40 and 63, and down to
        // MaxSteeringAngle above 63. At exactly 40 or 63 it is left as is.
        if (Mph < 40)
        {

            SteerAngle = SteerAngle + Time.deltaTime * 4;
            if (SteerAngle > MinSteeringAngle) SteerAngle = MinSteeringAngle;

        }
        else if (Mph > 40 && Mph < 63)
        {
            SteerAngle = SteerAngle - Time.deltaTime * 4;
            // Only the lower bound is clamped here, so a value below MiddleSteeringAngle jumps up
            // at once; e.g. slowing from above 63 into this band turns 3.5 into 5 in one step.
            if (SteerAngle < MiddleSteeringAngle) SteerAngle = MiddleSteeringAngle;
        }
        else if (Mph > 63)
        {

            SteerAngle = SteerAngle - Time.deltaTime * 4;
            if (SteerAngle < MaxSteeringAngle) SteerAngle = MaxSteeringAngle;
        }

    }

    public void AntiRollBars()
    {
        WheelHit hit = new WheelHit();
        float TravelFL = 1.0f;
        float TravelFR = 1.0f;

        // Travel is how far the hit point lies below the wheel centre, minus the radius, as a
        // fraction of suspensionDistance; a wheel in the air counts as 1.
        bool GroundedFL = WheelColliderFL.GetGroundHit(out hit);
        if (GroundedFL)
            TravelFL = (-WheelColliderFL.transform.InverseTransformPoint(hit.point).y - WheelColliderFL.radius) / WheelColliderFL.suspensionDistance;

        bool GroundedFR = WheelColliderFR.GetGroundHit(out hit);
        if (GroundedFR)
            TravelFR = (-WheelColliderFR.transform.InverseTransformPoint(hit.point).y - WheelColliderFR.radius) / WheelColliderFR.suspensionDistance;

        // The force is the travel difference times AntiRoll; e.g. FL 0.3 and FR 0.7 give -4000,
        // which pushes FL up by 4000 and FR down by 4000 along each wheel's up axis.
        float AntiRollFront = (TravelFL - TravelFR) * AntiRoll;

        if (GroundedFL)
            RigidbodyF.AddForceAtPosition(WheelColliderFL.transform.up * -AntiRollFront, WheelColliderFL.transform.position);
        if (GroundedFR)
            RigidbodyF.AddForceAtPosition(WheelColliderFR.transform.up * AntiRollFront, WheelColliderFR.transform.position);

        WheelHit hit1 = new WheelHit();
        float TravelRL = 1.0f;
        float TravelRR = 1.0f;

        bool GroundedRL = WheelColliderRL.GetGroundHit(out hit1);
        if (GroundedRL)
            TravelRL = (-WheelColliderRL.transform.InverseTransformPoint(hit1.point).y - WheelColliderRL.radius) / WheelColliderRL.suspensionDistance;

        bool GroundedRR = WheelColliderRR.GetGroundHit(out hit1);
        if (GroundedRR)
            TravelRR = (-WheelColliderRR.transform.InverseTransformPoint(hit1.point).y - WheelColliderRR.radius) / WheelColliderRR.suspensionDistance;

        float AntiRollRear = (TravelRL - TravelRR) * AntiRoll;

        if (GroundedRL)
            RigidbodyF.AddForceAtPosition(WheelColliderRL.transform.up * -AntiRollRear, WheelColliderRL.transform.position);
        if (GroundedRR)
            RigidbodyF.AddForceAtPosition(WheelColliderRR.transform.up * AntiRollRear, WheelColliderRR.transform.position);

        // The yaw torque of Horizontal times 5000 is added only when both rear wheels touch the
        // ground.
        if (GroundedRR)
        {
            if (GroundedRL)
            {
                RigidbodyF.AddRelativeTorque(Vector3.up * Horizontal * 5000);
            }
        }

    }

    void WheelSlip()
    {
        // The emitter is looked up again on every call.
        ParticleEmitter Smoke = this.GetComponentInChildren<ParticleEmitter>();
        WheelHit WheelHitR = new WheelHit();
        WheelColliderRR.GetGroundHit(out WheelHitR);

        // The smoke threshold of 0.2 is above the skid threshold of 0.11, so slip between the two
        // gives skid sound and marks but no smoke.
        if (Mathf.Abs(WheelHitR.sidewaysSlip) > 0.2f) Smoke.emit = true;
        else Smoke.emit = false;

    }

    void GetPath()
    {
        // GetComponentsInChildren includes pathGroup's own Transform and all its descendants, so
        // path[0] is the group itself and the rest follow in hierarchy order. The list is rebuilt
        // on every physics step.
        Component[] children = pathGroup.GetComponentsInChildren(typeof(Transform));
        path = new UnityScript.Lang.Array();
        foreach (Component child in children)
        {
            path.Add(child);
        }
    }

    void GetSteer()
    {

        Transform tempPathObj;
        tempPathObj = (Transform)path[currentPathObj];
        Vector3 localTempPathObj;
        localTempPathObj = transform.InverseTransformPoint(tempPathObj.position);
        float autoSteer;
        // x divided by the distance is the sine of the bearing to the waypoint, so steering goes
        // from 0 straight ahead to the full SteerAngle at the side; e.g. a waypoint 10 to the
        // right and 10 ahead with SteerAngle 15 gives about 10.6 degrees.
        autoSteer = SteerAngle * (localTempPathObj.x / localTempPathObj.magnitude);
        WheelColliderFL.steerAngle = autoSteer;
        WheelColliderFR.steerAngle = autoSteer;

        // Within distFromPath (20 by default) the next waypoint is taken; the index moves at most
        // one per step and wraps to 0 after the last waypoint.
        if (localTempPathObj.magnitude <= distFromPath)
        {
            currentPathObj++;
        }

        if (currentPathObj >= path.length)
        {
            currentPathObj = 0;
        }
    }
}
