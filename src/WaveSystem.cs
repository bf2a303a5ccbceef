using UnityEngine;

public class WaveSystem : MonoBehaviour
{
    public int CurrentWave
    {
        // One-based, and 0 before the first wave starts.
        get { return currentWaveIndex + 1; }
    }


    public int MaxWave
    {
        get { return waves.Length; }
    }

    [SerializeField]
    private Wave[] waves;           // 생성할 모든 적 웨이브 정보

    [SerializeField]
    private EnemySpawner enemySpawner;  // 현재 맵에 등장하는 적 유닛 생성 

    // 출력할 판넬 객체
    [SerializeField]
    private GameObject WavePanel;

    private int currentWaveIndex = -1;  // 현재 웨이브 인덱스

    // 판넬 후에 텀 을 두고 웨이브 시작을 위한 변수
    [SerializeField]
    private float WaitTime = 3f;


    public void StartWave()
    {
        // 현재 맵에 적이 없고 시작 대기 중인 웨이브가 없으며 다음 웨이브가 존재하면
        if (enemySpawner.EnemyList.Count == 0 && currentWaveIndex < waves.Length - 1 && !IsInvoking("UpStartWave"))
        {
            // 판넬 출력
            GameObject clone = Instantiate(this.WavePanel);

            // 출력할 판넬의 부모를 설정
            clone.transform.SetParent(GameObject.Find("UIParent").transform);

            // 판넬 후에 UpStartWave() 수행
            Invoke("UpStartWave", WaitTime);
        }
    }

    public void UpStartWave()
    {
        //  currentWaveIndex 증가
        currentWaveIndex++;

        // 새로운 웨이브 시작
        enemySpawner.StartWave(waves[currentWaveIndex]);
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
