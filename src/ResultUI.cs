/*
 * Shows the end-of-stage result panel. It starts hidden, and once OnPanel shows it, it plays a
 * clip and slides down into place. It then fills a star slider to a step chosen from the player's
 * remaining HP and moves the stage's jewels into the GameManager total, one per frame. Start takes
 * a snapshot of HP and jewels, and Update animates toward it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultUI : MonoBehaviour
{
    [SerializeField]
    private Slider starSilder;
    [SerializeField]
    private PlayerHP playerHP;
    [SerializeField]
    private GameObject subPanel;
    [SerializeField]
    private Transform subPanelTaget;
    [SerializeField]
    private float moveSpeed;
    [SerializeField]
    private float distance;
    [SerializeField]
    private Text JewelryText;
    [SerializeField]
    private Text JewelryPlus;
    [SerializeField]
    private PlayerJewelry playerJewelry;

    private GameManager gameManager;

    private float currentPlayerHP;
    private float maxPlayerHP;

    private float silderGauge = 0;
    private float silderValue;

    private int Jewelry;
    private int fanalJewelry;

    [SerializeField]
    private Transform thisTransform;

    AudioSource audioSource;
    [SerializeField]
    AudioClip audioClip;

    /// <summary>
    /// Hiding the panel here delays Start until OnPanel first activates it, so the snapshots
    /// reflect the stage's end.
    /// </summary>
    private void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        OffPanel();
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Time.timeScale is static and persists across scene loads, so each button resets it to 1
    /// before leaving.
    /// </summary>
    public void ResetButton()
    {
        Time.timeScale = 1;
        gameManager.LoadGameScene();
    }

    public void StageButton()
    {
        Time.timeScale = 1;
        gameManager.HomeButton_Use();
    }

    public void HomeButton()
    {
        Time.timeScale = 1;
        gameManager.HomeButton_Use();
    }
    private void Start()
    {
        audioSource.clip = audioClip;
        audioSource.Play();
        Jewelry = gameManager.Jewelry;
        fanalJewelry = Jewelry + playerJewelry.CurrentJewelry;

        JewelryPlus.text = "+" + playerJewelry.CurrentJewelry;
        JewelryText.text = $"{Jewelry}";
        currentPlayerHP = playerHP.CurrentHP;
        maxPlayerHP = playerHP.MaxHP;

        // Maps the HP fraction to a slider step; e.g. 75 of 100 HP gives 0.75, which falls in the
        // 0.7 band and becomes 0.666, while any value between 0 and 0.5 shows 0.1666.
        float value = currentPlayerHP / maxPlayerHP;

        if (value >= 0.9)
        {
            value = 1f;
        }
        else if (value >= 0.8)
        {
            value = 0.833f;
        }
        else if (value >= 0.7)
        {
            value = 0.666f;
        }
        else if (value >= 0.6)
        {
            value = 0.5f;
        }
        else if (value >= 0.5)
        {
            value = 0.333f;
        }
        else if (value <= 0)
        {
            value = 0;
        }
        else
        {
            value = 0.1666f;
        }

        silderValue = value;
    }

    private void Update()
    {
        // Until the panel is within 100 units above thisTransform it only slides; the slider, sub
        // panel and jewel count animate afterwards.
        if (transform.position.y >= thisTransform.position.y + 100)
        {
            transform.position -= new Vector3(0, moveSpeed * Time.deltaTime, 0);
        }
        else
        {
            // Fills at 0.5 per second; the <= check lets the gauge pass silderValue by one frame's
            // step.
            if (silderGauge <= silderValue)
            {
                silderGauge += Time.deltaTime / 2;
                starSilder.value = silderGauge;
            }

            if (subPanel.transform.position.y >= subPanelTaget.position.y)
            {
                subPanel.transform.position -= new Vector3(0, moveSpeed * Time.deltaTime, 0);
            }


            // With 10 banked and 3 collected, fanalJewelry is 13 and is reached after three
            // frames; then the plus label is cleared.
            if (Jewelry < fanalJewelry)
            {
                gameManager.Jewelry += 1;
                Jewelry += 1;
                playerJewelry.CurrentJewelry -= 1;
                JewelryPlus.text = "+" + playerJewelry.CurrentJewelry;
            }
            else
            {
                JewelryPlus.text = "";
            }
            JewelryText.text = $"{Jewelry}";
        }
    }

    public void OffPanel()
    {
        gameObject.SetActive(false);
    }

    public void OnPanel()
    {
        gameObject.SetActive(true);
        // Lifting the panel by distance gives Update a start point to slide down from.
        gameObject.transform.position = new Vector3(transform.position.x, transform.position.y + distance, transform.position.z);
    }
}
