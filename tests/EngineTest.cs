using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine is one world: each test starts from a reset one.</summary>
public abstract class EngineTest : IDisposable
{
    protected readonly string m_folder = Path.Combine(Path.GetTempPath(), "program-tests-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        Directory.CreateDirectory(m_folder);
        UnityHost.PersistentDataPath = m_folder;
        UnityHost.Reset();
    }

    public void Dispose() { Directory.Delete(m_folder, true); }

    protected static GameObject Open(string view) { return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(view)); }
}
