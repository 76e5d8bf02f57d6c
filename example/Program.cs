// The start: it does the engine's part for the game's scripts. It builds one scene in code, steps
// frames through the engine stand-in, plays the player's keys, mouse and clicks, and prints what
// each script did, read off the scene's objects.
using System;
using System.Linq;
using UnityEngine;

// Loading a level empties the stub engine's object list and records Menu as the loaded level, so
// the scene built below is the only one stepped.
Application.LoadLevel("Menu");
CameraPhysics chase = ExampleScene.ChaseCamera();
AICarPhysicsV1 ai = ExampleScene.AICar();
PlayerCamera orbit = ExampleScene.OrbitCamera(ai.transform);
MobilHandBrake handBrake = ExampleScene.HandBrake();
LoadedLevelJava levels = ExampleScene.LevelButtons();
Rigidbody aiBody = ai.GetComponent<Rigidbody>();
// The chase camera's car is the first object tagged Player, so its body is the one whose velocity
// is set below for the camera prints.
Rigidbody playerBody = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();

// The host stands in for the physics: it sets the cars' velocities.
Run(1);
AICar("in the countdown, standing");
Run(2.5f);
// Speeds named in Mph are set as m/s by dividing by 2.6, as the AI tests also do.
aiBody.velocity = new Vector3(0, 0, 45 / 2.6f);
Run(1);
AICar("driving at 45 Mph");
aiBody.velocity = new Vector3(0, 0, 156 / 2.6f);
Run(1);
AICar("at 156 Mph");
// The AI car is unrotated, so this x part is the sideways slip that the stub's GetGroundHit
// reports at each grounded wheel.
aiBody.velocity = new Vector3(3, 0, 20);
Run(1);
AICar("sliding sideways at 3 m/s");
aiBody.velocity = new Vector3(0, 0, 20);
// This brings the run to 14 s in all, the point where the AI test expects every wheel braking; 20
// m/s times 2.6 is the 52 Mph in the label.
Run(7.5f);
AICar("Zaman ran out, braking at 52 Mph");
Run(2);
AICar("after the 2 s stop");

playerBody.velocity = new Vector3(25, 0, 0);
Run(2);
Cameras("player driving at 25 m/s along its heading of 90");
playerBody.velocity = new Vector3(-5, 0, 0);
Run(2);
Cameras("player reversing at 5 m/s");
Input.PressKey(KeyCode.V);
for (int frame = 0; frame < 10; frame++)
{
    // Input is cleared after every Step, so the axes are set again before each frame, and the V
    // press counts only in the first.
    Input.SetAxis("Mouse X", 1);
    Input.SetAxis("Mouse Y", -1);
    Input.SetAxis("Mouse ScrollWheel", 0.05f);
    Run(0.02f);
}
Cameras("V pressed, then the mouse moved right and up and the wheel scrolled for 10 frames");

// A frame is stepped after each click because the wheels' BrakePhysics writes the torque and grip
// in its FixedUpdate.
handBrake.HandBrakeTrue();
Run(0.1f);
Wheels("HandBrakeTrue");
handBrake.HandBrakeFalse();
Run(0.1f);
Wheels("HandBrakeFalse");
handBrake.DriftAktif();
Run(0.1f);
Wheels("DriftAktif");

// As the pause menu leaves them.
Time.timeScale = 0;
AudioListener.pause = true;
levels.LoadLevelCity();
Levels("LoadLevelCity");
// Time is stopped again so the print shows what a second click does; the button test expects a
// second level click on the same buttons to leave the level unchanged.
Time.timeScale = 0;
levels.LoadLevelCity();
Levels("LoadLevelCity again, with time stopped once more");
levels.Exit();
Run(1);
Console.WriteLine($"Exit: quit {Application.hasQuit}, so the host steps no more frames");

// Steps frames of 1/50 s for that long, while the game has not quit.
void Run(float seconds)
{
    // Rounding turns the float product into a whole count of 1/50 s steps despite float error:
    // 0.02 s gives 1 step and 2.5 s gives 125.
    for (int frame = 0; frame < Math.Round(seconds * 50) && !Application.hasQuit; frame++) Engine.Step(0.02f);
}

void AICar(string moment)
{
    WheelCollider[] wheels = { ai.WheelColliderFL, ai.WheelColliderFR, ai.WheelColliderRL, ai.WheelColliderRR };
    Console.WriteLine($"AI car, {moment} (Mph {ai.Mph:0}):");
    Console.WriteLine($"  drive: rear motor torque {ai.WheelColliderRL.motorTorque:0}, brake torque {string.Join("/", wheels.Select(w => w.brakeTorque))}, brake light {(ai.BrakeLight.activeSelf ? "on" : "off")}, drag {aiBody.drag}");
    Console.WriteLine($"  route: steer angle {ai.WheelColliderFL.steerAngle:0.00} toward waypoint {ai.currentPathObj} of {ai.pathGroup.gameObject.tag}, steering limit {ai.SteerAngle:0.0}");
    // Step clears each body's forces before FixedUpdate, so this lists only the last frame's
    // anti-roll pushes.
    Console.WriteLine($"  feedback: engine pitch {ai.EngineClip.pitch:0.00}, skid sound {ai.SkidClip.enabled}, skid marks {ai.SkidPrefab.activeSelf}, smoke {ai.GetComponentInChildren<ParticleEmitter>().emit}, anti-roll pushes {string.Join(" ", aiBody.forces)}");
}

void Cameras(string moment)
{
    Console.WriteLine($"Cameras, {moment}:");
    Console.WriteLine($"  chase camera: at {chase.transform.position}, yaw {chase.transform.eulerAngles.y:0.0}, pitch {chase.transform.eulerAngles.x:0.0}, distance {chase.distance:0.00}, free look {chase.RotationCamera}");
    Console.WriteLine($"  speed effects: field of view {chase.GetComponent<Camera>().fieldOfView:0.0}, target height {chase.targetHeight:0.000}, target right {chase.targetRight:0.000}, rotation dampening {chase.rotationDampening}");
    Console.WriteLine($"  orbit camera on the AI car at {ai.transform.position}: at {orbit.transform.position}, yaw {orbit.transform.eulerAngles.y:0.0}, pitch {orbit.transform.eulerAngles.x:0.0}, distance {orbit.distance:0.00}");
}

void Wheels(string click)
{
    Console.WriteLine($"Handbrake, {click}: " + string.Join(", ", ExampleScene.WheelTags.Select(tag =>
    {
        WheelCollider wheel = GameObject.FindGameObjectWithTag(tag).GetComponent<WheelCollider>();
        return $"{tag} brake torque {wheel.brakeTorque} grip {wheel.sidewaysFriction.stiffness}";
    })));
}

void Levels(string click)
{
    Console.WriteLine($"Level buttons, {click}: level {Application.loadedLevelName}, time scale {Time.timeScale}, audio paused {AudioListener.pause}");
}
