using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a new, empty level at normal speed, and builds its scene with the example's.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Application.LoadLevel("Test");
        Time.timeScale = 1;
    }

    protected static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 50); frame++) Engine.Step(0.02f);
    }
}
