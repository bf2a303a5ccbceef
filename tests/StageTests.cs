using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : Play
{
    PlayerHP HP => Get<PlayerHP>("Player");
    PlayerGold Gold => Get<PlayerGold>("Player");
    int Belt => All<ButtonRandom>().Length;

    [Fact]
    public void ArrivalsCostHPAndTheLastWaveOpensTheResultFromTheHPLeft()
    {
        StartStage();
        Run("click EnemySpawner StartWave", "click EnemySpawner StartWave", "wait 1");   // a double press starts one wave
        Assert.Single(All<WavePanel>());
        Assert.Equal("1 웨이브", Get<Text>("WaveText").text);
        Run("wait 5.5");
        Assert.Empty(All<WavePanel>());
        Assert.Equal(3, All<Enemy>().Length);
        Assert.Equal(3, All<EnemyHPViewer>().Length);
        Vector3 before = All<Enemy>()[0].transform.position;
        Run("wait 60");
        Assert.Empty(All<Enemy>());
        Assert.Equal(17, HP.CurrentHP);
        Assert.Equal(300, Gold.CurrentGold);

        for (int wave = 2; wave <= 3; wave++)
        {
            Run("click EnemySpawner StartWave", "wait 3.1");
            for (int i = 0; i < 3 + wave; i++) { KillAll(); Run("wait 1.5"); }
        }
        Run("wait 0.1");
        Assert.True(GameObject.Find("ResultPanel") != null);
        int gems = Manager.Jewelry + Get<PlayerJewelry>("Player").CurrentJewelry;
        Run("wait 3");
        Assert.InRange(Get<Slider>("StarSlider").value, 0.833f, 0.85f);   // 17 / 20
        Assert.Equal(gems, Manager.Jewelry);

        Run("click ResultPanel ResetButton", "wait 1");
        Assert.Equal("Stage01", Scene);
        Assert.Equal(20, HP.CurrentHP);
        Run("click ExitButton ExitButtonClick", "click ExitPanel YesButton", "wait 3");
        Assert.Equal(0, HP.CurrentHP);
        Assert.InRange(Get<Slider>("StarSlider").value, 0, 0.02f);   // one fill step at most: no star
        Run("click ResultPanel HomeButton", "wait 1");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void TooLittleGoldShowsTheGoldMessageAndBuysNothing()
    {
        StartStage();
        Run("click RandomButtonSpawner TowerGat", "click RandomButtonSpawner TowerGat");
        Assert.Equal(0, Gold.CurrentGold);
        Assert.Equal(2, Belt);
        Run("click RandomButtonSpawner TowerGat");
        Assert.Equal(0, Gold.CurrentGold);
        Assert.Equal(2, Belt);
        Text message = Get<Text>("SystemText");
        Assert.Equal("골드가 부족합니다.", message.text);
        Assert.True(message.color.a > 0.5f);
        Run("wait 0.6");
        Assert.Equal(0, message.color.a);
    }

    [Fact]
    public void ABoughtTowerStandsOnAFreeTileOnly()
    {
        StartStage();
        Gold.CurrentGold = 600;
        for (int i = 0; i < 6; i++) Run("click RandomButtonSpawner TowerGat");
        Assert.Equal(5, Belt);
        Assert.Equal(100, Gold.CurrentGold);

        Place(0, "Tile2");
        Assert.Equal(4, Belt);
        Assert.Equal(100, Gold.CurrentGold);
        TowerWeapon tower = Assert.Single(All<TowerWeapon>());
        Assert.Equal(GameObject.Find("Tile2").transform.position, tower.transform.position);
        Assert.True(Get<Tile>("Tile2").IsBuildTower);

        Gold.CurrentGold = 100;
        Place(1, "Tile2");
        Assert.Single(All<TowerWeapon>());
        Assert.Equal(5, Belt);
        Assert.Equal("이곳에는 타워를 건설할 수 없습니다.", Get<Text>("SystemText").text);
        Run("mouse 0 0");
        Assert.Single(All<TowerWeapon>());
    }

    // The HP each enemy loses, frame by frame, and the damage numbers shown, while the wave runs.
    static (float[] normal, float[] ice, string[] texts) Hits(float seconds)
    {
        var normal = new System.Collections.Generic.List<float>();
        var ice = new System.Collections.Generic.List<float>();
        var texts = new System.Collections.Generic.HashSet<string>();
        var last = new System.Collections.Generic.Dictionary<EnemyHP, float>();
        for (int frame = 0; frame < seconds / 0.02f; frame++)
        {
            Run("wait 0.02");
            foreach (EnemyHP e in All<EnemyHP>())
            {
                if (last.TryGetValue(e, out float hp) && e.CurrentHP < hp)
                    (e.gameObject.name == "Enemy(Clone)" ? normal : ice).Add(hp - e.CurrentHP);
                last[e] = e.CurrentHP;
            }
            texts.UnionWith(All<FloatingText1>().Select(f => f.text.text));
        }
        return (normal.ToArray(), ice.ToArray(), texts.ToArray());
    }

    [Fact]
    public void CannonShotsDealElementalDamageAndKillsPayGold()
    {
        StartStage();
        Place(4, "Tile2");
        Place(4, "Tile7");
        Run("click EnemySpawner StartWave", "wait 3");
        var hits = Hits(45);
        // fire 8 + damage 2; on the ice enemy fire counts 1.5 times after its 20 % fire resistance
        Assert.NotEmpty(hits.normal);
        Assert.All(hits.normal, h => Assert.Equal(10, h, 3));
        Assert.NotEmpty(hits.ice);
        Assert.All(hits.ice, h => Assert.Equal(11.6f, h, 3));
        Assert.Contains("10", hits.texts);
        Assert.Contains("11", hits.texts);
        Assert.Empty(All<Enemy>());
        Assert.Equal(20, HP.CurrentHP);
        Assert.Equal(10 + 15 + 10 + 100, Gold.CurrentGold);
    }

    [Fact]
    public void ALaserBurnsAndTheSlowZoneSlows()
    {
        StartStage();
        Place(5, "Tile2");
        Place(3, "Tile4");
        Run("click EnemySpawner StartWave", "wait 3.1");
        Movement2D first = All<Movement2D>().Single();
        Vector3 zone = GameObject.Find("Tile4").transform.position;
        bool slowed = false;
        for (int frame = 0; frame < 600 && first != null; frame++)
        {
            float distance = Vector3.Distance(first.transform.position, zone);
            // the zone's radius 3 and the enemy's 0.5 touch below 3.5
            if (distance < 3.4f) { Assert.Equal(1.75f, first.MoveSpeed, 3); slowed = true; }
            if (distance > 3.6f) Assert.Equal(2.5f, first.MoveSpeed, 3);
            Run("wait 0.02");
        }
        Assert.True(slowed);
        var hits = Hits(20);
        // 10 a second, frame by frame (the ice cannon's shots are the larger hits)
        Assert.True(hits.normal.Count(h => System.Math.Abs(h - 0.2f) < 1e-3) > 20);
    }

    [Fact]
    public void ATowerOfLevel3DealsItsLevel3Damage()
    {
        Save("stack", "0,0,0,0,30,0,0,0,0,0");
        Run("click GameManager LoadStoreScene", "wait 1", "click Inventory UpgradeLevel 4", "click Inventory UpgradeLevel 4", "click BackButton loadScene", "wait 1");
        StartStage();
        Place(4, "Tile2");
        Run("click EnemySpawner StartWave", "wait 3");
        var hits = Hits(20);
        Assert.NotEmpty(hits.normal);
        Assert.All(hits.normal, h => Assert.Equal(30, h, 3));
    }

    [Fact]
    public void TheBossStopsUnderItsMagicCircleThenRushes()
    {
        for (int i = 0; i < 9; i++) Run("click StageSelect StageChangeRight");
        StartStage();
        Assert.Equal("Boss", Scene);
        for (int wave = 1; wave <= 3; wave++)
        {
            Run("click EnemySpawner StartWave", "wait 3.1");
            for (int i = 0; i < 8; i++) { KillAll(); Run("wait 1.5"); }
        }
        Movement2D boss = All<Boss>().Single().GetComponent<Movement2D>();
        var speeds = new System.Collections.Generic.List<float>();
        for (int frame = 0; frame < 600; frame++) { Run("wait 0.02"); speeds.Add(boss.moveSpeed); }
        int stop = speeds.IndexOf(0), rush = speeds.IndexOf(6);
        Assert.True(stop > 0 && rush > stop);
        Assert.Equal(1.5f, speeds[stop - 1]);
        Assert.Equal(1.5f, (rush - stop) * 0.02f, 1);
        Assert.Equal(1.5f, speeds[speeds.IndexOf(6) + 110]);
    }
}
