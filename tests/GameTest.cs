using UnityEngine;
using Xunit;

// The engine keeps its world in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene through the start's scene builder and drives it with the start's own commands.</summary>
public abstract class GameTest
{
    protected static void Start(string scene) => Scenes.Start(scene);

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Command(command);
    }

    protected static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
}
