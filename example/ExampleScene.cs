// The scene that the start plays, built in code as the scene file would hold it; tests build
// theirs with it too.
using UnityEngine;

public static class ExampleScene
{
    public static GameObject Place(string name, Transform parent = null, Vector3 position = default, string tag = "Untagged")
    {
        GameObject thing = new GameObject(name);
        thing.tag = tag;
        thing.transform.position = position;
        thing.transform.parent = parent;
        return thing;
    }

    // The player's car heading along +x, the object the camera looks at, and the chase camera with
    // its speed effects.
    public static CameraPhysics ChaseCamera()
    {
        GameObject car = Place("Player", null, new Vector3(-10, 0, 0), "Player");
        car.transform.rotation = Quaternion.Euler(0, 90, 0);
        car.AddComponent<Rigidbody>();
        Place("Target", car.transform, new Vector3(-10, 1, 0), "Target");
        GameObject camera = Place("Main Camera", null, new Vector3(-10, 3, -6));
        camera.AddComponent<Camera>();
        CameraPhysics chase = camera.AddComponent<CameraPhysics>();
        chase.prevButtonRight = true;
        CameraPhysicsSettings effects = camera.AddComponent<CameraPhysicsSettings>();
        effects.ShakeBool = true;
        effects.DistanceBool = true;
        effects.RotationBool = true;
        return chase;
    }

    public static PlayerCamera OrbitCamera(Transform target)
    {
        PlayerCamera orbit = Place("Orbit Camera", null, new Vector3(0, 5, -10)).AddComponent<PlayerCamera>();
        orbit.target = target;
        orbit.prevButtonRight = true;
        return orbit;
    }

    // The AI car at the origin heading along +z, and its route tagged PathEnemy1, whose root is the
    // first waypoint.
    public static AICarPhysicsV1 AICar()
    {
        Transform route = Place("Route", null, new Vector3(0, 0, 30), "PathEnemy1").transform;
        Place("Waypoint 1", route, new Vector3(8, 0, 90));
        Place("Waypoint 2", route, new Vector3(-8, 0, 150));
        Place("Waypoint 3", route, new Vector3(0, 0, 210));
        GameObject car = Place("AI Car");
        car.AddComponent<Rigidbody>();
        AICarPhysicsV1 ai = car.AddComponent<AICarPhysicsV1>();
        ai.EnemyInt = 1;
        ai.GearRatio = new int[] { 30, 60, 90, 120, 160, 200 };
        // Their heights give the front wheels travels of 0.6 and 0.4, the rear ones 0.5 each.
        ai.WheelColliderFL = Place("FL", car.transform, new Vector3(-1, 0.68f, 1.5f)).AddComponent<WheelCollider>();
        ai.WheelColliderFR = Place("FR", car.transform, new Vector3(1, 0.62f, 1.5f)).AddComponent<WheelCollider>();
        ai.WheelColliderRL = Place("RL", car.transform, new Vector3(-1, 0.65f, -1.5f)).AddComponent<WheelCollider>();
        ai.WheelColliderRR = Place("RR", car.transform, new Vector3(1, 0.65f, -1.5f)).AddComponent<WheelCollider>();
        ai.COM = Place("COM", car.transform).transform;
        ai.COM.localPosition = new Vector3(0, -0.5f, 0.2f);
        ai.HeadLights = Place("HeadLights", car.transform);
        ai.BrakeLight = Place("BrakeLight", car.transform);
        ai.SkidPrefab = Place("Skid Marks", car.transform);
        ai.EngineClip = Place("Engine Sound", car.transform).AddComponent<AudioSource>();
        ai.SkidClip = Place("Skid Sound", car.transform).AddComponent<AudioSource>();
        Place("Smoke", car.transform).AddComponent<ParticleEmitter>();
        return ai;
    }

    public static readonly string[] WheelTags = { "WheelFL", "WheelFR", "WheelRL", "WheelRR" };

    public static MobilHandBrake HandBrake()
    {
        foreach (string tag in WheelTags)
        {
            GameObject wheel = Place(tag, null, default, tag);
            wheel.AddComponent<WheelCollider>();
            wheel.AddComponent<BrakePhysics>();
        }
        return Place("Handbrake Buttons").AddComponent<MobilHandBrake>();
    }

    public static LoadedLevelJava LevelButtons()
    {
        return Place("Level Buttons").AddComponent<LoadedLevelJava>();
    }
}
