using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine keeps its world in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts afresh, on an English machine, with what the game prints kept in Output; it loads
/// a scene through the start's scene builder and drives it with the start's own commands.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter Output = new StringWriter();

    protected GameTest()
    {
        Host.Reset();
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        Console.SetOut(Output);
    }

    protected static void Start(string scene) => Scenes.Start(scene);

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Command(command);
    }

    protected static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) =>
        Assert.True(Vector3.Distance(expected, actual) < within, "expected " + expected + ", was " + actual);
}
