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

    /// <summary>Clicks the centre of what the last frame's GUI drew with that text.</summary>
    protected static void Click(string text)
    {
        Rect rect = GUI.drawn.Find(d => d.text == text).rect;
        Host.Frame(FormattableString.Invariant($"click {rect.x + rect.width / 2} {Screen.height - rect.y - rect.height / 2}"));
    }
}
