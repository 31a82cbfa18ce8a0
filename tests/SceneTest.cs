using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in holds static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the scenes through the example host, on a data folder of the test's own.</summary>
public abstract class SceneTest : IDisposable
{
    protected readonly string data = Directory.CreateTempSubdirectory().FullName;

    protected SceneTest()
    {
        Host.Setup(data);
    }

    public void Dispose()
    {
        Directory.Delete(data, true);
    }

    protected static GameObject Named(string name)
    {
        return GameObject.sceneObjects.Find(o => o.name == name);
    }
}
