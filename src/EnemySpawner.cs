using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// It spawns a wave's enemies, pays the rewards, and counts down the enemies left to finish the
/// wave.
/// </summary>
public class EnemySpawner : MonoBehaviour
{
    [SerializeField]
    GameObject enemyHPSliderPrefab;
    [SerializeField]
    Transform canvasTransform;

    Movement2D movement2D;

    [SerializeField]
    Transform[] wayPoints = default; //이동 경로를 포함하는 waypoint컴포넌트 배열
    [SerializeField]
    PlayerHP playerHP = default;

    [SerializeField]
    PlayerGold playerGold;

    [SerializeField]
    PlayerJewelry playerJewelry; //보석 코드 (드랍한 값을 수령)

    Wave currentWave; 
    WaveSystem waveSystem;

    int currentEnemyCount;

    [SerializeField]
    int RoundGold;

    [SerializeField]
    ResultUI panelResult;

    List<Enemy> enemyList;

    //보스 체력 등록
    public List<Enemy> EnemyList //other object에서 참조가능하게
    {
        get
        {
            return enemyList;
        }
    }

    public int CurrentEnemyCount
    {
        get
        {
            return currentEnemyCount;
        }
    }
    public int MaxEnemyCount
    {
        get
        {
            return currentWave.maxEnemyCount;
        }
    }

    [SerializeField]
    GameObject goldClip;

    [SerializeField]
    GameObject jewelryClip;

    [SerializeField]
    GameManager gameManager;

    void Awake()
    {
        enemyList = new List<Enemy>(); //보스 체력 등록
        waveSystem = GetComponent<WaveSystem>();
    }

    #region  Public Method
    public void StartWave(Wave wave)
    {
        currentWave = wave;
        currentEnemyCount = currentWave.maxEnemyCount;

        StartCoroutine("SpawnEnemy");
    }
    #endregion

    #region Private Method
    IEnumerator SpawnEnemy()
    {
        int spawnEnemyCount = 0;

        while (spawnEnemyCount < currentWave.maxEnemyCount)
        {
            // The wave needs at least maxEnemyCount prefabs, one per spawn index.
            GameObject clone = Instantiate(currentWave.enemyPrefabs[spawnEnemyCount]);
            EnemyHP enemyHP = clone.GetComponent<EnemyHP>();
            Enemy enemy = clone.GetComponent<Enemy>();

            // HP is scaled by the wave before the enemy's Start runs, so currentHP begins from the
            // boosted maxHP.
            enemyHP.setHP(waveSystem.CurrentWave);

            enemy.Setup(this, wayPoints); // 적 이동경로 설정
            enemyList.Add(enemy); //보스 체력 등록
            //tower의 타켓 구하기에서 EnenmyList()가 참조됨
            SpawnEnemyHPSlider(clone); //적 체력 슬라이더 연결

            spawnEnemyCount++;
            yield return new WaitForSeconds(currentWave.spawnTime);
        }
    }
    /// <summary>
    /// An arrival costs the player 1 HP and gives no reward. A kill pays the dropped gold and gems.
    /// </summary>
    public void OnDestroyEnemy(EnemyDestroyType type, Enemy enemy, int dropgold, int dropJewelry)
    {
        if(type == EnemyDestroyType.Arrive)
        {
            playerHP.TakeDamage(1);
            Destroy(enemy.gameObject);
        }
        else
        if (type == EnemyDestroyType.kill)
        {
            if (dropgold > 0)
            {
                Instantiate(goldClip);
            }

            if (dropJewelry > 0)
            {
                Instantiate(jewelryClip); //보석은 랜덤으로 정된다.
            }

            playerGold.CurrentGold += dropgold;
            playerJewelry.CurrentJewelry += dropJewelry; //보석 코드 (적이 보석을 몇개 또는 0개 떨굴 지 그 추가 정보를 수령해 보석을 획득한다.)
            movement2D = enemy.GetComponent<Movement2D>();
            movement2D.StopMove();
            Destroy(enemy.gameObject);
        }

        // Both arrivals and kills count toward the end of the wave.
        currentEnemyCount--;
        enemyList.Remove(enemy); //보스 체력 등록
        //wave내에서 적이 모두 처치됬을 때
        if (currentEnemyCount <= 0)
        {
            Instantiate(goldClip);
            playerGold.CurrentGold += RoundGold; //웨이브 성공시 보상금
            if (waveSystem.CurrentWave >= waveSystem.MaxWave) 
            {
                panelResult.OnPanel();
            }
        }
    }
    void EnemyExplosion()
    {
    }
    void SpawnEnemyHPSlider(GameObject enemy)
    {
        // 1. 적 체력바 슬라이더 연결
        GameObject clone = Instantiate(enemyHPSliderPrefab);
        clone.transform.SetParent(canvasTransform);
        // The scale is reset after parenting so that the canvas scale does not shrink the slider.
        clone.transform.localScale = Vector3.one;

        //좌표 회전을 보정하기위해 모조건적 자동으로 설정해줌. 60.0.0을 넘지 않으면 오르내리는현상 방지
        clone.GetComponent<SliderPosiionAutotoSetter>().Setup(enemy.transform);

        //EnemyHPViewer에 현재 슬라이더를 가진 enmey의 정보(HpViewer(적 HP))를 보낸다.
        clone.GetComponent<EnemyHPViewer>().Setup(enemy.GetComponent<EnemyHP>());
    }
    #endregion

    #region Public Method
    void Start()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void Update()
    {
    }
    #endregion
}
