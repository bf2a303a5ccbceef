using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bar hue goes from 180 at full HP down to 0 at zero HP. At half HP the hue is 90.
/// </summary>
public class EnemyHPViewer : MonoBehaviour
{
    EnemyHP enemyHP;
    Slider hpSlider;

    float hue = 180; // 적들의 체력바 색상 정하기
    [SerializeField] // 2. Image(fill1)
    Image fillimage; //UI 이미지 안에 있는 HP
    public void Setup(EnemyHP enemyHP)
    {
        this.enemyHP = enemyHP; //EnemyHP 받아오기

        hpSlider = GetComponent<Slider>();
    }
    void Start()
    {
    }
    void Update()
    {
        // Update assumes Setup has already run and that MaxHP is not zero.
        hpSlider.value = enemyHP.CurrentHP / enemyHP.MaxHP; //1. HP 변화에 따라 HP바자동으로 변화
        fillimage.color = Color.HSVToRGB((hue * enemyHP.CurrentHP / enemyHP.MaxHP) / 360, 1f, 1f);
    }
}
