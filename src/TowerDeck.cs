using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent deck that draws towers by weight; its canvas shows only in the Inventory scene.
/// </summary>
public class TowerDeck : MonoBehaviour
{
    [SerializeField]
    GameManager gameManager;

    public Inventory inventory;

    public Text[] text;
    public float total;

    public GameObject canvas;

    private Tower tower;

    int drawCount = 10;

    float[] BalancePIece = new float[10];


    public List<Tower> deck = new List<Tower>();

    static TowerDeck Instance;

    private void Awake()        //게임이 실행되면 첫 잡에 들어가게 되는 상태
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

    }

    void Update()
    {
        // Checked every frame so the canvas toggles as soon as the scene changes.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Inventory")
        {
            canvas.SetActive(true);
        }
        else
        {
            canvas.SetActive(false);
        }
    }

    public Tower RandomTower()
    {
        int n = 0;
        int draw = 0;

        // Picks a point in 0 to total - 1; the first tower whose running weight sum passes it wins.
        // With weights 3 and 7, draws 0 to 2 give the first.
        draw = Random.Range(0, (int)total);

        for (int i = 0; i < deck.Count; i++)
        {
            n += deck[i].weight;
            if (draw < n)
            {
                return new Tower(deck[i]);
            }
        }
        // Reached only if the draw exceeds the summed weights, for example when total differs from
        // the deck's sum.
        return null;
    }
    void Start()
    {
        // Total is summed once at start, so weights changed later are not reflected in draws.
        for (int i = 0; i < deck.Count; i++)
        {
            total += deck[i].weight;
        }
    }
}
