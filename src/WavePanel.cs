using UnityEngine;
using UnityEngine.UI;

public class WavePanel : MonoBehaviour
{
    // 회전변수
    [SerializeField]
    private float rotSpeed = 300f;
    private float rotAngle = 90f;
    
    // 웨이브 텍스트 출력, 오디오
    [SerializeField]
    private Text waveText;
    private WaveSystem waveSystem;
    private float currentSpeed;
    private float currentTime;
    private float waitTime = 2.2f;
    private bool rot = false;
    private AudioSource audioSource;

    // 오디오 클립
    [SerializeField]
    private AudioClip startClip;
    [SerializeField]
    private GameObject endClip;

    private void Awake()
    {
        waveSystem = GameObject.Find("EnemySpawner").GetComponent<WaveSystem>();
        audioSource = GetComponent<AudioSource>();

        // 정해진 캔버스 위로 배치
        transform.SetParent(GameObject.Find("Canvas").transform);
        transform.localScale = Vector3.one;
        // Screen.width / 2 is integer division, so odd widths round down by half a pixel.
        transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        // 시작하면 (-) 방향으로 회전
        currentSpeed = rotSpeed;
        // Start edge-on at 90 degrees so the panel flips into view; rotAngle tracks this angle.
        transform.Rotate(90f, 0f, 0f);
    }

    private void Start()
    {
        audioSource.clip = startClip;
        audioSource.Play();
        // The panel is created before WaveSystem advances the index, so +1 shows the coming wave:
        // index -1 gives CurrentWave 0 and shows "1 웨이브".
        waveText.text = (waveSystem.CurrentWave + 1) + " 웨이브";
    }

    private void Update()
    {
        // 첫 회전
        if (!rot)
        {
            // rotAngle이 0이 될때까지 회전
            transform.Rotate(-currentSpeed * Time.deltaTime, 0f, 0f);
            rotAngle -= currentSpeed * Time.deltaTime;
        }

        // 두번째 회전
        if (rot)
        {
            // rotAngle이 90이 될때까지 회전
            transform.Rotate(currentSpeed * Time.deltaTime, 0f, 0f);
            rotAngle += currentSpeed * Time.deltaTime;
        }

        // 0에서 멈춘 뒤 일정 시간 지나면 두번째 회전 시작
        if (rotAngle <= 0f && rot == false)
        {
            // Zeroing speed holds the panel flat while the timer runs. At 300 deg/s each flip
            // takes 0.3 s, so the panel shows about 2.8 s in all.
            currentSpeed = 0f;
            currentTime += Time.deltaTime;

            if (currentTime >= waitTime)
            {
                Instantiate(endClip);
                rot = true;
                currentSpeed = rotSpeed;
            }
        }

        // rotAngle이 90이 되면 판넬 제거
        if (rotAngle >= 90f && rot == true)
        {
            Destroy(this.gameObject);
        }
    }
}
