/*
 * Shows a damage number in TextMeshPro that briefly swells, fades through TMPAlpha, rises, and is
 * destroyed after destroyTime. Awake starts the size pulse, and Setup must be called once to fill
 * in the truncated value, the color and the fade. Update counts down the lifetime and schedules
 * the upward moves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FloatingText1 : MonoBehaviour //데미지 출력
{
    [SerializeField]
    float moveSpeed;

    [SerializeField]
    float destroyTime;

    public TextMeshProUGUI text;

    TMPAlpha tmpAlpha;


    private int DamageType; //데미지 타입의 int형식 (변환)
    private float combineDamage; //합쳐진 데미지 (변환)

    Vector3 vector;

    [SerializeField]
    float lerpTime = 0.1f;

    private void Awake()
    {
        text = GetComponent<TextMeshProUGUI>();
        tmpAlpha = GetComponent<TMPAlpha>();
        StartCoroutine(FontSize(50f)); //출력하면서 Size크기를 키웠다가 줄여준다.
    }

    public void Setup(float combineDamage, int DamageType)
    {
        this.DamageType = DamageType;
        this.combineDamage = combineDamage;
        TextDamage(); //합쳐진 데미지가 문자로 출력됨
        TextColor();
        tmpAlpha.FadeOut(); //text의 알파값이 서서히 사라짐.
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame schedules a Position call lerpTime later, so rising starts about lerpTime
        // after spawn, and each step uses the deltaTime of the frame it runs in.
        Invoke("Position", lerpTime);


        destroyTime -= Time.deltaTime;

        if (destroyTime <= 0)
        {
            Destroy(this.gameObject);
            return;
        }
    }

    void LateUpdate()
    {
    }

    void TextColor() //타입이 어떤 타입인지 조사함 None, Fire, Ice Light Dark
    {
        // Types outside 0 to 4 keep the prefab's color.
        switch (DamageType)
        {
            case 0:
                text.color = new Color(1f, 1f, 1f); //흰색
                break;
            case 1:
                text.color = new Color(0.85882354f, 0.28627452f, 0.24705882f); //빨간색                
                break;
            case 2:
                text.color = new Color(0.40784314f, 0.81960785f, 0.972549f); //하늘색
                break;
            case 3:
                text.color = new Color(1f, 0.98039216f, 0.3372549f); //노란색
                break;
            case 4:
                text.color = new Color(0.43529412f, 0.19607843f, 0.7372549f); //보라색 
                break;
        }
    }
    void TextDamage() //데미지 합쳐지고 String형으로 바꿔주기
    {
        // Truncation drops the fractional part, so 32.5 shows as 32.
        text.text = (float)System.Math.Truncate(combineDamage) + "";
    }

    IEnumerator FontSize(float endSize)
    {
        float currentTime = 0f;
        float percent = 0f;
        // The size changes by this amount per frame, not per second. It grows while percent is 0.5
        // or less and shrinks while it is 0.5 or more; at exactly 0.5 both apply and cancel. With
        // lerpTime 0.1 at 60 fps about six frames run, roughly three up and three down.
        float SizeIncrease = 0.2f;

        //Time.deltatime 사용해 시간 기준 출력
        while (percent < 1)
        {
            currentTime += Time.deltaTime;
            percent = currentTime / lerpTime;
            if(percent <= 0.5)
            {
                text.fontSize += SizeIncrease;
            }
            if(percent >= 0.5)
            {
                text.fontSize -= SizeIncrease;
            }
            yield return null;
        }
    }

    void Position()
    {
            vector.Set(text.transform.position.x,
                   text.transform.position.y + moveSpeed * Time.deltaTime,
                   text.transform.position.z);
        
        text.transform.position = vector;
    }
}
