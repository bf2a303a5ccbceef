/*
 * Fades this object's UI Text from opaque to transparent over lerpTime seconds when FadeOut is
 * called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TMPAlphaText : MonoBehaviour
{
    Text text;

    [SerializeField]
    private float lerpTime = 0.5f;

    private void Awake()
    {
        text = GetComponent<Text>();
    }

    public void FadeOut()
    {
        StartCoroutine(AlphaLerp(1, 0));
    }

    IEnumerator AlphaLerp(float start, float end)
    {
        float currentTime = 0.0f;
        float percent = 0.0f;

        while (percent < 1.0f)
        {
            currentTime += Time.deltaTime;
            percent = currentTime / lerpTime;
            Color c = text.color;
            // Mathf.Lerp clamps percent at 1, so the last frame sets alpha exactly to end.
            c.a = Mathf.Lerp(start, end, percent);
            text.color = c;
            yield return null;
        }
    }
}
