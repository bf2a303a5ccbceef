using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CardManager : MonoBehaviour
{
    [SerializeField]
    private GameObject CardPrefab;
    public Text cardButtonText;

    public int drawMaxCount;
    public int drawCount;

    //뽑기 후 돌아가기, 해제 버튼 꺼지지 않도록
    private bool setup;

    //카드의 간격 옆으로 
    public float cardXPosition = -6f;

    //카드의 간격 윗줄 
    public float cardYPosition = 1.5f;



    //뽑기 생성함수 10번 for문돌려서
    public void DrawCard(Tower tower, int drawMaxCount)
    {
        // DrawCard receives the 1-based slot index. After the last call it equals the total draw
        // count.
        this.drawMaxCount = drawMaxCount;

        Instantiate(CardPrefab, new Vector3(cardXPosition, cardYPosition, 0), Quaternion.identity).GetComponent<Card>().Setup(tower, this.drawMaxCount);

        // Cards are placed 3 units apart. After the fifth card, the row moves down 4 and x resets
        // to -6 (the -9 plus 3).
        if (drawMaxCount == 5)
        {
            cardYPosition -= 4;
            cardXPosition = -9;
        }
        cardXPosition += 3;
        //setup을 true로 바꿔주기

        setup = true;
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //setup할 수 있을때부터 
        if (setup && drawCount >= drawMaxCount)//뽑기 최대 횟수와 클릭(한장 뽑기)수가 같을 때, 카드 뒤집기를 모두 성공적으로 했을 때
        {
            cardButtonText.text = "돌아가기";
        }

        // One extra click past the total means the user pressed return. Because Update calls this
        // every frame, Invoke is queued repeatedly until the scene changes.
        if (setup && drawCount >= (drawMaxCount + 1))
        {
            Invoke("LoadSceneManager", 1f);
        }
    }

    void LoadSceneManager()
    {
        SceneManager.LoadScene("Store");
    }
}
