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
}
