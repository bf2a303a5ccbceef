using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Explore : Play
{
    readonly ITestOutputHelper o;
    public Explore(ITestOutputHelper o) { this.o = o; }

    [Fact]
    public void Stage()
    {
        Run("click GameManager LoadGameScene", "wait 1", "click EnemySpawner StartWave", "wait 5", "click RandomButtonSpawner TowerGat", "wait 6");
        var b = All<ButtonRandom>().First();
        b.towerType = 4;
        Run($"click {b.name} ReadyToTower", "mouse 960 630", "wait 3");
        o.WriteLine(Show());
        Run("wait 20");
        o.WriteLine(Show());
        Run("wait 60");
        o.WriteLine(Show());
    }
}
