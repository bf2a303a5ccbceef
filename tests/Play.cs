using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through its own start, typing commands as a player does.</summary>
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
        Assert.Empty(Engine.errors);
        Run("quit");
        Program.Start(prefs);
    }

    // Writes save keys between two runs of the game, as an earlier session would have left them.
    protected void Save(string key, object value)
    {
        Assert.Empty(Engine.errors);
        Run("quit");
        if (value is int i) PlayerPrefs.SetInt(key, i);
        else PlayerPrefs.SetString(key, (string)value);
        PlayerPrefs.Save();
        Program.Start(prefs);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static GameManager Manager => Get<GameManager>("GameManager");
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static T[] All<T>() => Engine.Objects.SelectMany(o => o.GetComponents<T>()).ToArray();

    protected static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

    protected static void SetField(object target, string name, object value) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

    protected static void StartStage() => Run("click GameManager LoadGameScene", "wait 1");

    protected static void KillAll()
    {
        foreach (EnemyHP enemy in All<EnemyHP>().Where(e => e.GetComponent<Boss>() == null)) enemy.TakeDamage(100000, 0, 0, 0, 0);
        Run("wait 0.1");
    }

    // Rolls a tower on the belt, makes it the given type and places it on the tile.
    protected static void Place(int towerType, string tile)
    {
        Run("click RandomButtonSpawner TowerGat");
        ButtonRandom button = All<ButtonRandom>().Last();
        button.towerType = towerType;
        Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(tile).transform.position);
        Run($"click {button.name} ReadyToTower", $"mouse {p.x} {p.y}");
    }
}
