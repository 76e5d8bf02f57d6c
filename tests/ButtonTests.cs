/*
 * Checks the button scripts by their effects: the level buttons on the level name, time scale and
 * audio pause, and the handbrake and drift buttons on each tagged wheel's torque and grip.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ButtonTests : SceneTest
{
    [Fact]
    public void LevelButtonLoadsItsLevelOnlyOnceAndResumesTimeAndSound()
    {
        LoadedLevelJava levels = ExampleScene.LevelButtons();
        Time.timeScale = 0;
        AudioListener.pause = true;
        levels.LoadLevelSnowy();
        Assert.Equal("Snowy", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        levels.LoadLevelDesert();
        // A second level click on the same buttons leaves Snowy loaded.
        Assert.Equal("Snowy", Application.loadedLevelName);
    }

    [Fact]
    public void RestartReloadsTheCurrentLevelAndExitQuits()
    {
        // Loading Valley first empties the scene, so the buttons are built after it, and Restart
        // has a current level to reload.
        Application.LoadLevel("Valley");
        LoadedLevelJava levels = ExampleScene.LevelButtons();
        Time.timeScale = 0;
        levels.LoadLevelRestart();
        Assert.Equal("Valley", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        levels.Exit();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void HandBrakeAndDriftButtonsActOnEachWheelAndToggleBack()
    {
        MobilHandBrake buttons = ExampleScene.HandBrake();
        WheelCollider[] wheels = ExampleScene.WheelTags.Select(tag => GameObject.FindGameObjectWithTag(tag).GetComponent<WheelCollider>()).ToArray();
        // One frame first lets each BrakePhysics read its starting stiffness of 1 in Start.
        Run(0.02f);
        buttons.HandBrakeTrue();
        buttons.DriftAktif();
        Run(0.02f);
        Assert.All(wheels, wheel =>
        {
            Assert.True(wheel.brakeTorque >= 1000);
            Assert.InRange(wheel.sidewaysFriction.stiffness, 0.1f, 0.9f);
        });
        buttons.HandBrakeFalse();
        // DriftAktif is clicked a second time to turn drift back off.
        buttons.DriftAktif();
        Run(0.02f);
        Assert.All(wheels, wheel =>
        {
            Assert.Equal(0, wheel.brakeTorque);
            Assert.Equal(1, wheel.sidewaysFriction.stiffness);
        });
    }
}
