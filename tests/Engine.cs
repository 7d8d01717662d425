using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Engine state is static: tests run one at a time, each from a clean engine with the example's scenes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        Host.Reset();
        Scenes.Register();
    }

    /// <summary>No script threw while the test ran.</summary>
    public void Dispose() { Assert.Empty(Host.Errors); }

    protected const int EnterName = 0, Menu = 1, Playground = 16, Loading = 17;

    /// <summary>The build index of a track's scene.</summary>
    protected static int Track(int map) { return map + 2; }

    protected static T Script<T>() where T : Component
    {
        return Host.Scene.Select(g => g.GetComponent<T>()).First(c => c != null);
    }

    protected static GameObject Find(string name) { return Host.Find(name); }
    protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
    protected static string Skin(string part) { return Find(part).renderer.material.mainTexture.name; }

    /// <summary>Clicks through the named objects in turn, a frame apart, so newly shown parts start.</summary>
    protected static void Click(params string[] names)
    {
        foreach (string n in names) { Host.Click(n); Host.Frames(1); }
    }

    /// <summary>Runs frames until a pending level load is done.</summary>
    protected static void Settle() { while (Host.Loading) Host.Frames(1); Host.Frames(2); }
}
