using UnityEngine;

public class AttackRangeColor : MonoBehaviour
{
    SpriteRenderer render;

    private float hue = 0; // 무지개그리기 위한 전역변수

    void Start()
    {
        render = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Hue goes from 0 to 360 at 120 per second, so one full rainbow cycle takes about three
        // seconds before it wraps.
        if (hue < 360f) //360이 될때까지
        {
            render.color = Color.HSVToRGB((hue += 120 * Time.deltaTime) / 360, 1f, 1f); //HSV모델 색상을 RGB모델 색상으로 바꿔주는 명령어
        }
        else //360이 됬을 때
        {
            hue = 0; //처음으로
        }
    }
}
