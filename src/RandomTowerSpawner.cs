using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RandomTowerSpawner : MonoBehaviour
{
    [SerializeField]
    private List<RandomTower> towerButton;
    [SerializeField]
    private List<GameObject> selectTowerButton;
    [SerializeField]
    private Transform spawnPoint;
    [SerializeField]
    private Transform endPoint;
    [SerializeField]
    private SystemTextViewer systemTextViewer;
    [SerializeField]
    private PlayerGold playerGold;
    [SerializeField]
    private int cost;
    [SerializeField]
    private Text randomCostText;

    //소리관련
    [SerializeField]
    private AudioClip successClip;
    [SerializeField]
    private AudioClip failClip;
    private AudioSource audioSource;

    private int maxRandomButton = 5;
    private int currentRandomButton;
    private int total;

    private float buttonScale = 100.0f;

    public float beltSpeed;

    /// <summary>
    /// Removes a button from the belt and frees its slot under maxRandomButton.
    /// </summary>
    public void DestroyButton(GameObject button)
    {
        //selectTowerButton - list배열에 담을 수 있음  
        selectTowerButton.Remove(button);
        Destroy(button.gameObject);
        currentRandomButton--;
    }

    public void TowerGat()
    {
        // When gold is short, only the fail sound and the money message happen; nothing is spent.
        if(cost > playerGold.CurrentGold)
        {
            audioSource.clip = failClip;
            audioSource.Play();
            systemTextViewer.PrintText(SystemType.Money);
            return;
        }
        // The success sound plays before the slot check, so it also plays when five buttons are
        // already out and no gold is taken.
        audioSource.clip = successClip;
        audioSource.Play();
        //랜덤 버튼을 생성

        if (currentRandomButton < maxRandomButton)
        {
            int sumValue = 0;
            int randomValue = 0;
            // randomValue is one of 0 to total - 1, each equally likely. With weights 5, 3 and 2
            // (total 10), a roll of 6 goes to the second entry because the running sums are 5, then 8.
            randomValue = UnityEngine.Random.Range(0, total);

            for(int i = 0; i < towerButton.Count; i++)
            {
                sumValue = sumValue + towerButton[i].weight;

                // The first entry whose running sum passes randomValue is chosen, so the list
                // order matters.
                if (randomValue < sumValue)
                {
                    //해당 프리팹을 생성
                    GameObject gameObject = Instantiate<GameObject>(towerButton[i].randomTowerPrefab, spawnPoint.position, this.transform.rotation);
                    //해당 프리팹에 부모 오브젝트가 RandomButtonSpawner에 설정 됨
                    Transform spawn = GameObject.Find("RandomButtonSpawner").GetComponent<Transform>();
                    gameObject.transform.SetParent(spawn);
                    // SetParent keeps the world scale, so the local scale is reset to 1 under the
                    // parent.
                    gameObject.transform.localScale = Vector3.one;
                    selectTowerButton.Add(gameObject);
                    
                    // Gold is taken only when a button is actually created.
                    playerGold.CurrentGold -= cost;

                    currentRandomButton++;

                    break;
                }
            }
        }
    }

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        for(int i = 0; i < towerButton.Count; i++)
        {
            // total is summed once here, so later changes to the weights are not reflected in the
            // roll.
            total += towerButton[i].weight;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        //cost 표시
        randomCostText.text = cost.ToString();

        //이동
        for (int loop = 0; loop < selectTowerButton.Count; loop++)
        {
            // A button moves left only while it sits more than 51.7 units right of endPoint, which
            // is half of buttonScale 100 times 1.034.
            if (selectTowerButton[loop].transform.position.x >= endPoint.position.x + (buttonScale / 2) * 1.034)
            {
                // The first button in the list leads the belt.
                if(loop == 0)
                {
                    selectTowerButton[0].transform.position += new Vector3(beltSpeed * Time.deltaTime * -1, 0.0f, 0.0f);
                }

                if(loop != 0)
                {
                    // Each later button moves only when it is at least 103.4 units behind the
                    // previous one, so the buttons queue without overlapping.
                    if (selectTowerButton[loop - 1].transform.position.x + buttonScale * 1.034 <= selectTowerButton[loop].transform.position.x)
                    {
                        selectTowerButton[loop].transform.position += new Vector3(beltSpeed * Time.deltaTime * -1, 0.0f, 0.0f);
                    }
                }
            }
        }
    }
}
