/*
 * Runs a timed two-phase attack for the boss: after a random delay it halts, plays a sound and
 * fades its magic circle, then rushes at four times its saved speed and finally restores that
 * speed. Update runs the timer and keeps the circle sprites rotating and sharing one color.
 * MagicCircle, Rush and ReturnSpeed are chained through Invoke delays of lerpTime and rushTime,
 * and all three share moveSpeedSave.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Boss : MonoBehaviour
{
    private Movement2D movement2D;
    private float moveSpeedSave;

    //보스의 패턴 주기는 6~11초 랜덤, 첫 발동은 3~8초 (쫄 몹의 주기와 상관없이 발동됨.)
    float pattern = 0;
    float time;

    #region 마법진 지속효과
    //자식 쪽 오브젝트를 연결하는 변수
    [SerializeField]
    Transform magic1;
    [SerializeField]
    Transform magic2;

    #endregion

    #region 시각 효과
    [SerializeField]
    SpriteRenderer rushEffectSprite;

    [SerializeField]
    SpriteRenderer magicSprite1;
    [SerializeField]
    SpriteRenderer magicSprite2;
    [SerializeField]
    SpriteRenderer magicSprite3;

    #endregion

    #region 사운드
    private AudioSource audioSource;
    [SerializeField]
    AudioClip magicClip;
    [SerializeField]
    AudioClip rushClip;
    #endregion

    #region 출력
    [SerializeField]
    float lerpTime = 1.5f;

    [SerializeField]
    float rushTime = 2f;

    [SerializeField]
    float waitTime;
    #endregion

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        movement2D = GetComponent<Movement2D>();
        pattern = Random.Range(3f, 8f);
    }
    
    void Start()
    {
    }

    void Update()
    {
        magic1.transform.Rotate(Vector3.forward);
        magic2.transform.Rotate(Vector3.back);
        // Copying sprite 1's color each frame makes the alpha fade applied to sprite 1 show on
        // sprites 2 and 3 as well.
        magicSprite2.color = magicSprite1.color;
        magicSprite3.color = magicSprite1.color;
        if (time > pattern) //재생 주기가 됬을 때
        {
            MagicCircle();
            time = 0f;
            pattern = Random.Range(6f, 11f);
        }

        else
        {
            time += Time.deltaTime;
        }
    }

    void MagicCircle()
    {
        audioSource.clip = magicClip;
        audioSource.Play();
        // Saved before zeroing so Rush and ReturnSpeed work from the pre-attack speed: a saved 2
        // gives a rush of 8, then goes back to 2.
        moveSpeedSave = movement2D.moveSpeed;
        movement2D.moveSpeed = 0; //마법진 지속 시간 동안 정지
        StartCoroutine(AlphaLerp(1f, 0f, magicSprite1, lerpTime));
        Invoke("Rush", lerpTime);
    }
    void Rush()
    {
        audioSource.clip = rushClip;
        audioSource.Play();
        StartCoroutine(AlphaLerp(1f, 0f, rushEffectSprite, rushTime));
        movement2D.moveSpeed = moveSpeedSave * 4;
        Invoke("ReturnSpeed", rushTime);
    }
    void ReturnSpeed()
    {
        movement2D.moveSpeed = moveSpeedSave; 
    }

    IEnumerator AlphaLerp(float start, float end, SpriteRenderer spr, float lerpTime)
    {
        float currentTime = 0f;
        float percent = 0f;

        // The fade starts only after waitTime, so it can end after Rush, which is scheduled
        // lerpTime after MagicCircle whatever waitTime is.
        yield return new WaitForSeconds(waitTime);
        while (percent < 1)
        {
            currentTime += Time.deltaTime;
            percent = currentTime / lerpTime;
            Color color = spr.color;
            color.a = Mathf.Lerp(start, end, percent);
            spr.color = color;
            yield return null;
        }

    }
}
