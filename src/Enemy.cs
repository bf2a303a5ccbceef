using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An enemy walks its waypoints in a loop. After Cycleload full laps it counts as having arrived.
/// </summary>
public class Enemy : MonoBehaviour
{
    int wayPointCount;
    Transform[] wayPoints;
    int currentIndex = 0;
    Movement2D movement2D;
    EnemySpawner enemySpawner;

    [SerializeField] int Cycleload = 5;
    int CycleCount = 0;

    [SerializeField]
    public int dropJewelry = 5; //적이 보석을 떨굴 개수
    [SerializeField]
    public int dropGold = 10; //적이 골드를 떨굴 개수
    [SerializeField]
    [Range(0, 100)]
    private int dropJewelryPercentage = 30; //적이 보석을 떨구는 기준이 될 가중치 (확률로 보석을 떨군다.
    private int realDropJewelry = 0; //실제로 떨어진 양 (보석 코드에서 사용 된다.)

    [SerializeField]
    Transform magicEffect;
    [SerializeField]
    Transform rushEffect;

    #region  Public Method
    public void Setup(EnemySpawner enemySpawner, Transform[] wayPoints)
    {
        movement2D = GetComponent<Movement2D>();
        this.enemySpawner = enemySpawner;

        wayPointCount = wayPoints.Length;
        this.wayPoints = wayPoints;
        // currentIndex is still 0 here, so the enemy starts on the first waypoint.
        transform.position = wayPoints[currentIndex].position;
        ChoiceDropJewelry();
        StartCoroutine("OnMove");
    }
    void ChoiceDropJewelry()
    {
        // Random.Range(0, 100) gives 0 to 99, so a setting of 30 passes on 30 of the 100 values.
        if (Random.Range(0, 100) < dropJewelryPercentage) //30%
        {
            realDropJewelry = dropJewelry;
        }
    }
    private IEnumerator OnMove()
    {
        NextMoveTo();
        while (true)
        {
            // The effect rotation runs only on objects that have both effects set, which are
            // boss-style enemies.
            if (magicEffect != null && rushEffect != null)
            {
                // 회전 방향을 몇도인지 확인한다
                Vector3 vec = wayPoints[currentIndex].position - transform.position;
                var angle = Mathf.Atan2(vec.y, vec.x) * Mathf.Rad2Deg;
                // The 90 is subtracted so that a sprite drawn facing up points along the direction
                // of travel.
                float effectAngle = angle - 90;
                magicEffect.transform.rotation = Quaternion.AngleAxis(effectAngle, Vector3.forward);
                rushEffect.transform.rotation = Quaternion.AngleAxis(effectAngle, Vector3.forward);
            }

            // The arrival radius grows with speed, so fast enemies do not skip past a waypoint
            // within one frame. At speed 4 the radius is 0.08.
            if (Vector3.Distance(transform.position,
                                 wayPoints[currentIndex].position) < 0.02f * movement2D.MoveSpeed)
            {
                NextMoveTo();
            }
            yield return null;
        }
    }
    #endregion

    #region Private Method
    void NextMoveTo()
    {
        if (currentIndex < wayPointCount - 1)
        {
            // The enemy snaps onto the reached waypoint so that small errors do not build up over
            // laps.
            transform.position = wayPoints[currentIndex].position;
            currentIndex++;
            // Passing index 1 marks a new lap. On lap Cycleload+1 (6 by default) the enemy arrives
            // and gives no gold.
            if(currentIndex == 1)
            {
                CycleCount++;
                if(CycleCount == Cycleload + 1)
                {
                    dropGold = 0; //미끼보스에서는 getgold가 적용안되고 (실제 GetGold가 적용되는 조건은 Kill, 현재는 Arrive로 System.Register이 기능작동)
                    OnDie(EnemyDestroyType.Arrive);
                }
            }
        }
        else
        {
            // 초기화
            currentIndex = 0;
        }

        Vector3 direction = (wayPoints[currentIndex].position - transform.position).normalized;
        movement2D.MoveTo(direction);
    }
    public void OnDie(EnemyDestroyType type)
    {
        enemySpawner.OnDestroyEnemy(type,this, dropGold, realDropJewelry);
    }
    #endregion

    #region Public Method
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    #endregion
}
