using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SlipTests : Play
{
    [Fact]
    public void ATowerRisesToLevel10With450PiecesAndShowsMaxAfterARestart()
    {
        Save("stack", "450,0,0,0,0,0,0,0,0,0");
        Save("realStack", "450,0,0,0,0,0,0,0,0,0");
        Run("click GameManager LoadStoreScene", "wait 1");
        for (int i = 0; i < 10; i++) Run("click Inventory UpgradeLevel 0");
        Run("wait 0.1");
        Assert.Equal(10, Manager.towerLevel[0]);
        Assert.Equal(0, Manager.stack[0]);
        Assert.Equal("MAX", Get<Text>("PieceText0").text);

        Restart();
        Run("click GameManager LoadStoreScene", "wait 1");
        Assert.Equal("Level 10", Get<Text>("LevelText0").text);
        Assert.Equal("MAX", Get<Text>("PieceText0").text);
    }

    [Fact]
    public void GemsDropAtTheirPercentage()
    {
        StartStage();
        EnemySpawner spawner = Get<EnemySpawner>("EnemySpawner");
        Transform[] wayPoints = Field<Transform[]>(spawner, "wayPoints");
        GameObject prefab = Field<Wave[]>(Get<WaveSystem>("EnemySpawner"), "waves")[0].enemyPrefabs[0];
        foreach (int percentage in new[] { 0, 100 })
        {
            SetField(prefab.GetComponent<Enemy>(), "dropJewelryPercentage", percentage);
            int drops = 0;
            for (int i = 0; i < 1000; i++)
            {
                Enemy enemy = Object.Instantiate(prefab).GetComponent<Enemy>();
                enemy.Setup(spawner, wayPoints);
                if (Field<int>(enemy, "realDropJewelry") > 0) drops++;
                Object.Destroy(enemy.gameObject);
            }
            Run("wait 0.02");
            Assert.Equal(percentage * 10, drops);
        }
    }

    // Weights 0, 1 and 1: the first is never drawn, the other two half the time each.
    static void AssertWeighted(int[] drawn)
    {
        Assert.Equal(0, drawn[0]);
        Assert.InRange(drawn[1], 450, 550);
    }

    [Fact]
    public void StoreDrawsAndBeltRollsFollowTheWeights()
    {
        Run("click GameManager LoadRealStoreScene", "wait 1");
        StoreManager store = Get<StoreManager>("StoreManager");
        store.deck = store.deck.Take(3).ToList();
        for (int i = 0; i < 3; i++) store.deck[i].weight = i == 0 ? 0 : 1;
        store.total = 2;
        int[] drawn = new int[3];
        for (int i = 0; i < 1000; i++) drawn[(int)store.RandomTower().towerGrade]++;
        AssertWeighted(drawn);

        Run("click GameManager HomeButton_Use", "wait 1");
        StartStage();
        RandomTowerSpawner belt = Get<RandomTowerSpawner>("RandomButtonSpawner");
        List<RandomTower> entries = Field<List<RandomTower>>(belt, "towerButton");
        entries.RemoveRange(3, 7);
        for (int i = 0; i < 3; i++) entries[i].weight = i == 0 ? 0 : 1;
        SetField(belt, "total", 2);
        Get<PlayerGold>("Player").CurrentGold = 100000;
        int[] bought = new int[3];
        for (int i = 0; i < 1000; i++)
        {
            belt.TowerGat();
            GameObject button = Field<List<GameObject>>(belt, "selectTowerButton").Last();
            bought[button.GetComponent<ButtonRandom>().towerType]++;
            belt.DestroyButton(button);
        }
        Run("wait 0.02");
        AssertWeighted(bought);
    }
}
