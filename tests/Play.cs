using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through its own start, as a player types commands.</summary>
public abstract class Play : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected Play()
    {
        UnityEngine.Random.InitState(7);
        Program.Start(prefs);
    }

    public void Dispose()
    {
        Assert.Empty(Engine.errors);
        File.Delete(prefs);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string c in commands) Assert.Equal("", Program.Command(c));
    }

    protected void Restart()
    {
        Run("quit");
        Program.Start(prefs);
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static T[] All<T>() => Engine.Objects.SelectMany(o => o.GetComponents<T>()).ToArray();
    protected static string Show() => Program.Command("show");
}
