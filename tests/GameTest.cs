// Shared setup: every test gets a fresh world and save folder, loads the example's scenes and plays
// them with the example's commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string saves = Path.Combine(Path.GetTempPath(), "runner-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Application.persistentDataPath = saves;
        Restart();
    }

    // A restart of the program: the world is dropped and the scenes are loaded again on the same saves.
    protected string Restart()
    {
        Host.Reset();
        UnityEngine.Random.InitState(17);
        return Commands.Load();
    }

    // Carries out command lines and returns what the game logged and showed.
    protected string Do(params string[] lines)
    {
        string s = "";
        foreach (string line in lines)
        {
            s += Commands.Run(line);
        }
        return s;
    }

    protected string Show(string name)
    {
        return Commands.Show(name);
    }

    // The intro's click, then the wait for its fade: the menu is up.
    protected void ToMenu()
    {
        Do("click Intro Btn", "wait 1.5");
    }

    protected static T Get<T>() where T : UnityEngine.Object
    {
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    }

    public void Dispose()
    {
        Host.Reset();
        if (Directory.Exists(saves))
        {
            Directory.Delete(saves, true);
        }
    }
}
