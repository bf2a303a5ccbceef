/*
 * Animates one drawn card: while the CardManager's draw count is below this card's drawMaxCount,
 * the card bobs up and down around its start position. Once the count reaches it, the card plays
 * its clip once, is pinned to that position and spins about Y, swapping front and back sprites,
 * slowing near the end and settling at -180 degrees. Setup supplies the tower sprites shown on the
 * front.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Card : MonoBehaviour
{
    private float cardXPos;
    private float cardYPos;
    public int drawCount;
    /// <summary>
    /// Compared each frame with the CardManager's drawCount; Setup overwrites this default.
    /// </summary>
    public int drawMaxCount = 1000;
    public float moveSpeed;

    public float rotate;
    public float rotateSpeed;
    private float slowRotateSpeed;

    public Sprite cardObverse; //表
    public Sprite cardBack; //裏
    Sprite towersprite;
    SpriteRenderer spriteRenderer;
    public SpriteRenderer childspriteRenderer;

    public string SelectScene;

    Tower tower;

    public CardManager cardManager;


    [SerializeField] AudioClip cardClip;
    AudioSource audioSource;

    bool isSoundPlay;

    //カードセットアップ
    public void Setup(Tower tower, int drawMaxCount)
    {
        // The Tower's card image becomes the front sprite and its tower image the child sprite
        // shown during the flip.
        this.drawMaxCount = drawMaxCount;

        this.tower = tower;

        cardObverse = tower.cardImage;
        towersprite = tower.towerImage;
    }

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // For example, a rotateSpeed of 300 gives 100 degrees per second once rotate passes 800.
        slowRotateSpeed = rotateSpeed / 3;
        spriteRenderer = GetComponent<SpriteRenderer>();

        // The start position is both the pinned spot during the spin and the centre of the ±0.15
        // bob.
        cardXPos = transform.position.x;
        cardYPos = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        // The CardManager is found by name every frame, and its drawCount decides which branch
        // runs.
        CardManager cardManagerscript = GameObject.Find("CardManager").GetComponent<CardManager>();

        drawCount = cardManagerscript.drawCount;

        //選択状態になったら
        if (drawCount >= drawMaxCount)
        {
            //カウントすうが最大だった時は音を流す
            if (!isSoundPlay)
            {
                audioSource.clip = cardClip;
                audioSource.Play();

                isSoundPlay = true;
            }

            //カードを固定位置に固定
            transform.position = new Vector3(cardXPos, cardYPos, 0f);

            transform.rotation = Quaternion.Euler(0, rotate, 0);


            if (rotate < 900)
            {
                rotate += rotateSpeed * Time.deltaTime;

                //90度
                if(transform.eulerAngles.y >= 90f)
                {
                    spriteRenderer.sprite = cardObverse;
                    childspriteRenderer.sprite = towersprite;
                }

                //270度　1回転目
                if (transform.eulerAngles.y >= 270f )
                {
                    spriteRenderer.sprite = cardBack;
                    childspriteRenderer.sprite = null;
                }


            }


            //回転速度
            if (rotate >= 800)
            {
                rotateSpeed = slowRotateSpeed;
            }

            //終了位置
            if (rotate >= 900)
            {
                // This overrides the rotation set above on every frame once rotate reaches 900.
                transform.eulerAngles = new Vector3(0, -180, 0);
            }
        }
        //選択状態じゃない時
        else
        {
            transform.position += new Vector3(0f, moveSpeed * Time.deltaTime, 0f);

            //揺れ動かす
            if(gameObject.transform.position.y >= cardYPos + 0.15)
            {
                // Reversing the sign at either bound keeps the card oscillating within 0.15 of its
                // start height.
                moveSpeed *= -1;
            }
            if (gameObject.transform.position.y <= cardYPos - 0.15)
            {
                moveSpeed *= -1;
            }
        }
    }

    void LoadSceneManager()
    {
        SceneManager.LoadScene(SelectScene);
        Destroy(gameObject);
    }
}
