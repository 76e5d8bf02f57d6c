/*
 * Checks the chase and orbit cameras by the positions, angles, view and offsets they reach after
 * frames, with the player car's velocity set by hand and V and the mouse axes fed for one frame.
 */
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
    readonly CameraPhysics chase;
    readonly Rigidbody player;
    readonly Transform target;

    public CameraTests()
    {
        chase = ExampleScene.ChaseCamera();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
        target = GameObject.FindGameObjectWithTag("Target").transform;
    }

    static void AssertAt(Vector3 expected, Transform camera)
    {
        Assert.Equal(0, (expected - camera.position).magnitude, 2);
    }

    [Fact]
    public void ChaseCameraFollowsBehindTheCarSwingsRoundWhenItReversesAndLooksFreelyAfterV()
    {
        player.velocity = new Vector3(10, 0, 0);
        Run(3);
        // The Target is the car's child, but the stub moves no children, so it stays at (-10, 1,
        // 0) and the camera should sit at (-16, 3, 0).
        AssertAt(target.position + new Vector3(-6, 2, 0), chase.transform);
        player.velocity = new Vector3(-1, 0, 0);
        Run(4);
        Assert.Equal(270, chase.transform.eulerAngles.y, 1);
        Input.PressKey(KeyCode.V);
        Input.SetAxis("Mouse X", 1);
        Input.SetAxis("Mouse Y", -10);
        Input.SetAxis("Mouse ScrollWheel", 0.1f);
        Run(0.02f);
        Assert.Equal(275, chase.transform.eulerAngles.y, 1);
        Assert.Equal(24, chase.transform.eulerAngles.x, 3);
        Assert.Equal(5.4, chase.distance, 3);
    }

    [Fact]
    public void ClampsPitchAndZoomAndWrapsAnglesOnlyOnce()
    {
        Input.PressKey(KeyCode.V);
        Input.SetAxis("Mouse Y", -50);
        Input.SetAxis("Mouse ScrollWheel", 0.9f);
        Run(0.02f);
        // Mouse Y of -50 drives the pitch past its top, and it stops at 80; a wheel of 0.9 stops
        // the distance at 5.
        Assert.Equal(80, chase.transform.eulerAngles.x, 3);
        Assert.Equal(5, chase.distance);
        Input.SetAxis("Mouse Y", 100);
        Input.SetAxis("Mouse ScrollWheel", -5);
        Run(0.02f);
        // The low pitch limit of -10 reads as 350 because the stub's eulerAngles wraps into 0 to
        // 360.
        Assert.Equal(350, chase.transform.eulerAngles.x, 3);
        Assert.Equal(20, chase.distance);
        // ClampAngle adds or takes 360 just once: 730 becomes 370, and -370 becomes -10, the lower
        // bound.
        Assert.Equal(370, CameraPhysics.ClampAngle(730, -1000, 1000));
        Assert.Equal(-10, CameraPhysics.ClampAngle(-370, -10, 80));
    }

    [Fact]
    public void WidensTheViewUpToItsCapShakesAndDampsAtSpeed()
    {
        player.velocity = new Vector3(10, 0, 0);
        Run(0.02f);
        Assert.Equal(62.4, chase.GetComponent<Camera>().fieldOfView, 3);
        player.velocity = new Vector3(25, 0, 0);
        Run(0.02f);
        Assert.Equal(65, chase.GetComponent<Camera>().fieldOfView);
        // The shake is checked by ranges: a height near 1.6 and a right offset just below 0.
        Assert.InRange(chase.targetHeight, 1.58f, 1.62f);
        Assert.InRange(chase.targetRight, -0.02f, 0);
        Assert.Equal(3.9f, chase.rotationDampening);
    }

    [Fact]
    public void PutsBackTheCachedOffsetsAndDampsByBandBelowTheShake()
    {
        player.velocity = new Vector3(25, 0, 0);
        Run(0.02f);
        player.velocity = new Vector3(15, 0, 0);
        Run(0.02f);
        // Dropping to 15 m/s puts back the cached height of 2 and right of 0 with dampening 3; 5
        // m/s gives 2.5.
        Assert.Equal(2, chase.targetHeight);
        Assert.Equal(0, chase.targetRight);
        Assert.Equal(3, chase.rotationDampening);
        player.velocity = new Vector3(5, 0, 0);
        Run(0.02f);
        Assert.Equal(2.5f, chase.rotationDampening);
    }

    [Fact]
    public void OrbitCameraEasesBehindItsTarget()
    {
        PlayerCamera orbit = ExampleScene.OrbitCamera(target);
        target.rotation = Quaternion.Euler(0, 90, 0);
        Run(5);
        Assert.Equal(90, orbit.transform.eulerAngles.y, 1);
        // The orbit camera ends at the target's yaw of 90, 6 behind it and 2 above.
        AssertAt(target.position + new Vector3(-6, 2, 0), orbit.transform);
    }

    [Fact]
    public void OrbitCameraWithNoTargetStaysPut()
    {
        PlayerCamera orbit = ExampleScene.OrbitCamera(null);
        Run(0.1f);
        AssertAt(new Vector3(0, 5, -10), orbit.transform);
    }
}
