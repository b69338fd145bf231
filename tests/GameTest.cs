using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test boots the scene as the start does, on PlayerPrefs of its own.
public abstract class GameTest : IDisposable
{
    protected GameManager gameManager => GameManager.Instance;

    protected GameTest()
    {
        EngineLoop.Quit();
        if (Directory.Exists(Application.persistentDataPath))
        {
            Directory.Delete(Application.persistentDataPath, true);
        }
        BootScene.Load();
    }

    // Quits and starts again, as a new run of the game does
    protected void Restart()
    {
        EngineLoop.Quit();
        BootScene.Load();
    }

    // Runs the engine's loop until done, for the given seconds at most
    protected static void RunUntil(Func<bool> done, double seconds)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.Elapsed.TotalSeconds < seconds)
        {
            EngineLoop.Frame();
            Thread.Sleep(10);
        }
    }

    public void Dispose()
    {
        EngineLoop.Quit();
    }
}
