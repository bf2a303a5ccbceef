/*
 * Persistent shop that charges jewels or mileage for a batch of tower draws, switches to the card
 * scene and, 0.3 seconds later, picks each tower by weight and hands it to that scene's
 * CardManager. Each drawn tower's grade adds to GameManager's stack counters until a cap, after
 * which extra draws turn into mileage. Update shows the shop canvas only in the "Store" scene and
 * refreshes the affordability values and currency labels every frame.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class StoreManager : MonoBehaviour
{
    public List<Tower> deck = new List<Tower>();
    [SerializeField] private GameManager gameManager;

    private int drawCount = 10;
    private int maxLevelUp = 10;

    int[] levelStairs = new int[10];
    /// <summary>
    /// Start fills every slot with the same total, 0+10+...+90 = 450, because the inner loop sums
    /// all of levelStairs regardless of i.
    /// </summary>
    int[] comeToMile = new int[10];

    [SerializeField] private Text Jewelry;
    [SerializeField] private Text Mileage;
    [SerializeField] private float needJewelry = 50f;
    public float needMile = 10f;
    public float total;

    public GameObject canvas;
    Tower tower;

    public float checkMile = 0f;
    float checkMoney = 0f;

    static StoreManager Instance;

    private void Awake()
    {

        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);


        // Looks up the scene object named "GameManager" by name, replacing any inspector
        // reference.
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void Start()
    {
        for (int i = 0; i < deck.Count; i++)
        {
            total += deck[i].weight;
        }

        for (int i = 0; i < maxLevelUp; i++)
        {
            levelStairs[i] = 10 * i;
        }

        for (int i = 0; i < comeToMile.Length; i++)
        {
            for (int j = 0; j < comeToMile.Length; j++)
            {
                comeToMile[i] += levelStairs[j];
            }
        }
    }

    public void StartGat(int drawCount)
    {
        // Costs drawCount times 50 jewels; checkMoney is Jewelry/3 from Update, so with 500 jewels
        // a 10-draw passes both checks (500 >= 500, 166 >= 10) and leaves 0.
        if (gameManager.Jewelry >= drawCount * (int)needJewelry && checkMoney >= drawCount)
        {
            this.drawCount = drawCount;
            gameManager.Jewelry -= drawCount * (int)needJewelry;

            SceneManager.LoadScene("CardScenes");
            // The delay lets "CardScenes" finish loading so Gat can find its CardManager object.
            Invoke("Gat", 0.3f);
        }
    }

    public void StartMileGat(int drawCount)
    {
        // checkMile is mile divided by needMile, so with 100 mileage and needMile 10 a 10-draw
        // passes and costs all 100.
        if (checkMile >= drawCount)
        {
            this.drawCount = drawCount;
            gameManager.mile -= drawCount * needMile;

            SceneManager.LoadScene("CardScenes");
            Invoke("Gat", 0.3f);
        }
    }

    void Update()
    {
        if (SceneManager.GetActiveScene().name == "Store")
        {
            canvas.SetActive(true);
        }
        else
        {
            canvas.SetActive(false);
        }

        checkMoney = (gameManager.Jewelry / 3);
        checkMile = (gameManager.mile / needMile);

        Jewelry.text = gameManager.Jewelry.ToString();
        Mileage.text = gameManager.mile.ToString();
    }



    public void Gat()
    {
        CardManager cardManager = GameObject.Find("CardManager").GetComponent<CardManager>();

        for (int i = 1; i <= drawCount; i++)
        {
            tower = RandomTower();
            // The 1-based index i is passed on; CardManager uses it to place cards and moves to
            // the second row after the fifth.
            cardManager.DrawCard(tower, i);

            switch (tower.towerGrade)
            {
                case TowerGrade.Normal:
                    StackUp(0);
                    break;
                case TowerGrade.Dark:
                    StackUp(1);
                    break;
                case TowerGrade.Light:
                    StackUp(2);
                    break;
                case TowerGrade.Ice:
                    StackUp(3);
                    break;
                case TowerGrade.Fire:
                    StackUp(4);
                    break;
                case TowerGrade.NormalLayser:
                    StackUp(5);
                    break;
                case TowerGrade.DarkLayser:
                    StackUp(6);
                    break;
                case TowerGrade.LightLayser:
                    StackUp(7);
                    break;
                case TowerGrade.IceLayser:
                    StackUp(8);
                    break;
                case TowerGrade.FireLayser:
                    StackUp(9);
                    break;
            }
        }
    }

    /// <summary>
    /// Adds one to the grade's stack and realStack while realStack is below 450; at or above that
    /// the draw gives one mileage instead.
    /// </summary>
    public void StackUp(int num)
    {
        if (gameManager.realStack[num] < comeToMile[num])
        {
            gameManager.stack[num] += 1;
            gameManager.realStack[num] += 1;
        }
        else
        {
            gameManager.mile += 1;
        }
    }

    /// <summary>
    /// Weighted pick. random is one of 0..total-1, each equally likely, so each tower wins
    /// weight/total of the draws. The method returns null only if total exceeds the running weight
    /// sum, for example with an empty deck.
    /// </summary>
    public Tower RandomTower()
    {
        int towerInt = 0;
        int random = 0;

        random = UnityEngine.Random.Range(0, (int)total);
        for (int i = 0; i < deck.Count; i++)
        {
            towerInt += deck[i].weight;
            if (random < towerInt)
            {
                return new Tower(deck[i]);
            }
        }
        return null;
    }
}
