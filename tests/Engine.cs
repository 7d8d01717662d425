using System;
using UnityEngine;
using Xunit;

// Engine state is static: tests run one at a time, each from a clean engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
    protected EngineTest() { Host.Reset(); }

    /// <summary>No script threw while the test ran.</summary>
    public void Dispose() { Assert.Empty(Host.Errors); }
}
