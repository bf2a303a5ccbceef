/*
 * Tracks each tower's upgrade progress against GameManager's level and piece arrays and shows it
 * on the UI. Awake keeps one persistent instance and finds GameManager. Start then builds the
 * threshold table and each tower's current requirement. Update redraws level labels, sliders,
 * piece counts and button fading every frame. UpgradeLevel, called with a tower index, spends
 * pieces to raise that tower's level. The arrays here and in GameManager are all indexed by that
 * same tower index.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    public static Inventory Instance;

    [SerializeField]
    GameManager gameManager;

    public Slider[] slider;
    public Text mileText;
    public Text[] levelText;
    public Text[] pieceText;
    public Button[] upButton;
    public Text[] upButtonText;

    [SerializeField]
    private AudioClip upgradeClip;

    private AudioSource audioSource;


    [HideInInspector]
    public List<Tower> deck = new List<Tower>();

    int maxLevelUp = 10;

	/// <summary>
	/// Eleven entries, so levels 0 through 10 each have a threshold.
	/// </summary>
	int[] levelStairs = new int[11];
	/// <summary>
	/// Filled in Start, where every entry ends as 0 + 10 + ... + 90 = 450, the total needed to show
	/// MAX.
	/// </summary>
	int[] comeToMile = new int[10];
    /// <summary>
    /// Pieces the tower at each index needs for its next level.
    /// </summary>
    float[] maxStack = new float[10];

    private void Awake()
    {
        // A second copy destroys itself, so Instance stays the first object, which is kept across
        // scene loads.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        audioSource = GetComponent<AudioSource>();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    public void UpgradeLevel(int towerType)
    {
        if (gameManager.towerLevel[towerType] < maxLevelUp)
        {
            // With level 2, 25 pieces and a requirement of 20, the tower reaches level 3, keeps 5
            // pieces, and its requirement becomes 30.
            if (gameManager.stack[towerType] >= maxStack[towerType])
            {
                audioSource.clip = upgradeClip;
                audioSource.Play();

                gameManager.towerLevel[towerType]++;

                gameManager.stack[towerType] -= maxStack[towerType];

                // The index is the new level, at most maxLevelUp, the last entry of levelStairs.
                maxStack[towerType] = levelStairs[gameManager.towerLevel[towerType]];
            }
        }
    }

    void Start()
    {
        // Builds thresholds 0, 10, 20 ... 100, so level L needs 10 * L pieces; level 0 needs none.
        for (int i = 0; i <= maxLevelUp; i++)
        {
            levelStairs[i] = 10 * i;
        }
        // Uses gameManager set in Awake; a tower at level 0 gets a requirement of 0.
        for (int i = 0; i < maxStack.Length; i++)
        {
            maxStack[i] = levelStairs[gameManager.towerLevel[i]];
        }
        for (int i = 0; i < comeToMile.Length; i++)
        {
            for (int j = 0; j < comeToMile.Length; j++)
            {
                comeToMile[i] += levelStairs[j];
            }
        }
    }

    private void Update()
    {
        for (int i = 0; i < levelText.Length; i++)
        {
            levelText[i].text = "Level " + gameManager.towerLevel[i];
        }

        for (int i = 0; i < slider.Length; i++)
        {
            // The fill is pieces divided by the requirement; at the level cap it is pinned full.
            if (gameManager.towerLevel[i] < maxLevelUp)
            {
                slider[i].value = gameManager.stack[i] / maxStack[i];
            }
            else
            {
                slider[i].value = 1;
            }
        }

        for (int i = 0; i < pieceText.Length; i++)
        {
            if (gameManager.towerLevel[i] < maxLevelUp)
            {
                pieceText[i].text = gameManager.stack[i] + " / " + maxStack[i];
            }
            // MAX replaces the count only once the level is capped and realStack has reached 450.
            if (gameManager.towerLevel[i] >= maxLevelUp && gameManager.realStack[i] >= comeToMile[i])
            {
                pieceText[i].text = "MAX";
            }
        }

        for (int i = 0; i < upButton.Length; i++)
        {
            // The label and the button image both drop to 30% alpha while pieces fall short; this
            // check ignores the level cap.
            if (gameManager.stack[i] < maxStack[i])
            {
                upButtonText[i].text = "조각 부족";
                Color color = upButtonText[i].color;
                color.a = 0.3f;
                upButtonText[i].color = color;
                color = upButton[i].image.color;
                color.a = 0.3f;
                upButton[i].image.color = color;
            }
            else
            {
                Color color = upButtonText[i].color;
                upButtonText[i].text = "레벨 업!";
                color.a = 1f;
                upButtonText[i].color = color;
                color = upButton[i].image.color;
                color.a = 1f;
                upButton[i].image.color = color;
            }
        }
    }
} 
