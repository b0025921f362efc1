using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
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

    /// <summary>Runs frames, as the game would while it waits for the server, until done.</summary>
    protected static void Pump(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            if (watch.Elapsed.TotalSeconds > 10) throw new TimeoutException();
            UnityHost.Step();
            Thread.Sleep(1);
        }
    }

    /// <summary>The text of the popup PopUiManager has open.</summary>
    protected static string PopText() { return PopUiManager.GetInstance().CurPop.transform.Find("text").GetComponent<UnityEngine.UI.Text>().text; }

    protected static GameObject Open(string view) { return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(view)); }
}
