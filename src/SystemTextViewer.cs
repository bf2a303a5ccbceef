using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a warning on its Text and fades it out with TMPAlphaText.
/// </summary>
public class SystemTextViewer : MonoBehaviour
{
    private Text textSystem;
    private TMPAlphaText tmpAlpha;

    private void Awake()
    {
        textSystem = GetComponent<Text>();
        tmpAlpha = GetComponent<TMPAlphaText>();
    }

    public void PrintText(SystemType type)
    {
        switch (type)
        {
            case SystemType.Money:
                textSystem.text = "골드가 부족합니다.";
                break;
            case SystemType.Build:
                textSystem.text = "이곳에는 타워를 건설할 수 없습니다.";
                break;
        }

        tmpAlpha.FadeOut();
    }
}
