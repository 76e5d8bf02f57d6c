/*
 * Checks the AI car script on the car, route and wheels that ExampleScene.AICar builds, setting
 * the body's velocity by hand because the stub engine moves bodies only by it. xUnit makes a new
 * instance, and so a new car, for each test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AICarTests : SceneTest
{
    readonly AICarPhysicsV1 ai;
    readonly Rigidbody body;
    readonly WheelCollider[] wheels;

    public AICarTests()
    {
        ai = ExampleScene.AICar();
        body = ai.GetComponent<Rigidbody>();
        wheels = new[] { ai.WheelColliderFL, ai.WheelColliderFR, ai.WheelColliderRL, ai.WheelColliderRR };
    }

    [Fact]
    public void WaitsForTheCountdownDrivesThenStopsForTwoSecondsWhenZamanRunsOut()
    {
        Run(1);
        Assert.Equal(0, ai.WheelColliderRL.motorTorque);
        Assert.True(ai.BrakeLight.activeSelf);
        Assert.Equal(ai.AutoBrakeTorgue, body.drag);
        Run(3);
        Assert.Equal(540, ai.WheelColliderRR.motorTorque, 3);
        Assert.False(ai.BrakeLight.activeSelf);
        // At 14 s in all Zaman has run out and every wheel brakes; two seconds later the brakes
        // are off and the throttle is back.
        Run(10);
        Assert.All(wheels, wheel => Assert.Equal(ai.BrakeTorgue, wheel.brakeTorque));
        Assert.True(ai.BrakeLight.activeSelf);
        Run(2);
        Assert.All(wheels, wheel => Assert.Equal(0, wheel.brakeTorque));
        Assert.Equal(540, ai.WheelColliderRL.motorTorque, 3);
    }

    [Fact]
    public void CutsTheThrottleOnceTheRoundedSpeedReachesMaxSpeed()
    {
        Run(4);
        // 149.6 rounds to 150 and cuts the throttle, while 149.4 rounds to 149 and keeps it.
        body.velocity = new Vector3(0, 0, 149.6f / 2.6f);
        Run(0.1f);
        Assert.Equal(0, ai.WheelColliderRL.motorTorque);
        body.velocity = new Vector3(0, 0, 149.4f / 2.6f);
        Run(0.1f);
        Assert.Equal(540, ai.WheelColliderRL.motorTorque, 3);
    }

    [Fact]
    public void SteersTowardItsWaypointOnTheTaggedRouteAndLoopsBackToTheFirst()
    {
        ai.currentPathObj = 1;
        Run(0.02f);
        Assert.Same(GameObject.FindGameObjectWithTag("PathEnemy1").transform, ai.pathGroup);
        // Index 1 is Waypoint 1, since the route's root is the first point; at (8, 0, 90) from the
        // unrotated car, 8 / 90.35 gives about 0.0885 of SteerAngle.
        Assert.Equal(ai.SteerAngle * 8 / Math.Sqrt(8 * 8 + 90 * 90), ai.WheelColliderFR.steerAngle, 4);
        Assert.Equal(1, ai.currentPathObj);
        ai.transform.position = new Vector3(0, 0, 200);
        // The car stands 10 m short of Waypoint 3, the last point, which counts as reached and
        // wraps the index to 0.
        ai.currentPathObj = 3;
        Run(0.02f);
        Assert.Equal(0, ai.currentPathObj);
    }

    [Fact]
    public void KeepsTheAssignedRouteWhenEnemyIntPicksNone()
    {
        Transform assigned = ExampleScene.Place("Own Route", null, new Vector3(-10, 0, 10)).transform;
        ai.EnemyInt = 0;
        ai.pathGroup = assigned;
        Run(0.02f);
        Assert.Same(assigned, ai.pathGroup);
        // The assigned route lies to the left at x = -10, so the steer angle comes out negative.
        Assert.True(ai.WheelColliderFL.steerAngle < 0);
    }

    [Theory]
    [InlineData(30, 15)]
    [InlineData(50, 5)]
    [InlineData(70, 3.5)]
    public void EasesTheSteeringLimitTowardTheBandOfItsSpeed(float mph, float limit)
    {
        body.velocity = new Vector3(0, 0, mph / 2.6f);
        Run(1);
        // After 1 s the limit has moved 4 from 10 toward the band: 14 for 30 Mph, 6 for 50 and 70.
        Assert.Equal(10 + Math.Sign(limit - 10) * 4, ai.SteerAngle, 0);
        Run(4);
        Assert.Equal(limit, ai.SteerAngle);
    }

    [Fact]
    public void PitchesTheEngineInItsGearSkidsSmokesAndPushesTheAntiRollBars()
    {
        ai.GearRatio = new[] { 30, 60, 90 };
        body.velocity = new Vector3(0.5f, 0, 45 / 2.6f);
        Run(0.04f);
        Assert.Equal(1.5, ai.EngineClip.pitch, 2);
        Assert.True(ai.SkidClip.enabled);
        Assert.True(ai.SkidPrefab.activeSelf);
        Assert.True(ai.GetComponentInChildren<ParticleEmitter>().emit);
        // The front travels of 0.6 and 0.4 give opposite pushes of 2000; the equal rear travels
        // give none.
        Assert.Equal(new[] { -2000.0, 2000, 0, 0 }, body.forces.Select(force => Math.Round(force.y, 1)));
        body.velocity = new Vector3(0, 0, 100 / 2.6f);
        Run(0.04f);
        Assert.Equal(7 / 3.0, ai.EngineClip.pitch, 2);
    }

    [Fact]
    public void SkidsWithoutSmokeWhenBrakingAbove15Mph()
    {
        ai.Brake = true;
        body.velocity = new Vector3(0, 0, 10 / 2.6f);
        Run(0.04f);
        Assert.False(ai.SkidClip.enabled);
        body.velocity = new Vector3(0, 0, 20 / 2.6f);
        Run(0.04f);
        Assert.True(ai.SkidClip.enabled);
        Assert.False(ai.GetComponentInChildren<ParticleEmitter>().emit);
    }
}
