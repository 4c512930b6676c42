using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A launch of the example's scene with a save folder of the test's own, played through
/// the example's host.</summary>
public sealed class Game : IDisposable
{
    public readonly string saveFolder;
    public Scene scene;
    readonly StringWriter output = new StringWriter();
    Host host;

    public Game(string saveFolder = null)
    {
        this.saveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "canon-test-" + Guid.NewGuid());
        Application.persistentDataPath = this.saveFolder;
    }

    public GameManagerScript gms => scene.game;

    /// <summary>The four upgrade levels together.</summary>
    public int Levels => gms.throwingForce + gms.superShootMultiplicator + gms.energyLevel + gms.bounceResistance;

    /// <summary>Loads the scene, Random seeded for a run that repeats; the save may be set up
    /// before.</summary>
    public Game Launch(int seed = 1)
    {
        UnityEngine.Random.InitState(seed);
        scene = Scene.Load();
        host = new Host(scene, output);
        return this;
    }

    /// <summary>Runs the example's commands and gives what they printed.</summary>
    public string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        host.Run(new StringReader(string.Join("\n", commands)));
        return output.ToString();
    }

    public void Dispose()
    {
        if (Directory.Exists(saveFolder))
            Directory.Delete(saveFolder, true);
    }
}
