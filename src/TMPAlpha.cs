/*
 * Fades a TextMeshProUGUI text from opaque to transparent. FadeOut starts a coroutine that waits
 * waitTime seconds, then lowers alpha every frame over lerpTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class TMPAlpha : MonoBehaviour
{

    TextMeshProUGUI text;

    //lerp 시간
    [SerializeField]
    private float lerpTime = 0.5f;

    //글자 바뀌는 시간
    [SerializeField]
    private float waitTime;

    [SerializeField]
    private void Awake()
    {
        text = GetComponent<TextMeshProUGUI>();
    }

    public void FadeOut()
    {
        StartCoroutine(AlphaLerp(1, 0));
    }

    IEnumerator AlphaLerp(float start, float end)
    {
        float currentTime = 0;
        float percent = 0;

        yield return new WaitForSeconds(waitTime);

        while(percent < 1)
        {
            currentTime += Time.deltaTime;
            // With lerpTime 0.5 and 0.1-second frames, percent runs 0.2, 0.4 and on up to 1. Lerp
            // clamps values past 1, so alpha ends at exactly 0.
            percent = currentTime / lerpTime;

            Color color = text.color;
            color.a = Mathf.Lerp(start, end, percent);
            text.color = color;

            yield return null;
        }
    }
}
