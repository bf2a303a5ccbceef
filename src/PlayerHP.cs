using UnityEngine;

/// <summary>
/// The player's life in a stage. When it reaches zero the stage ends the way the last wave ends it.
/// </summary>
public class PlayerHP : MonoBehaviour
{
    [SerializeField]
    private float maxHP = 20;
    private float currentHP;

    [SerializeField]
    private ResultUI panelResult;

    public float MaxHP => maxHP;
    public float CurrentHP => currentHP;

    private void Awake()
    {
        currentHP = maxHP;
    }

    public void TakeDamage(float damage)
    {
        // 이미 0이면 결과창은 한 번만 연다
        if (currentHP <= 0)
        {
            return;
        }

        currentHP = Mathf.Max(0, currentHP - damage);

        if (currentHP <= 0)
        {
            panelResult.OnPanel();
        }
    }
}
