/*
 * Applies stat changes from a child object to its parent enemy once, when it wakes. It looks up
 * the parent's EnemyHP, Enemy and Movement2D, then adjusts health, speed, gold and jewelry drops,
 * and the four elemental resistances.
 */
using UnityEngine;

public class Parts : MonoBehaviour
{
    [SerializeField]
    private EnemyHP enemyHP;
    [SerializeField]
    private Enemy enemy;
    [SerializeField]
    private Movement2D movement2D;
    [SerializeField]
    private float hpBonus;
    [SerializeField]
    private int goldBonus;
    [SerializeField]
    private float speedBonus;
    [SerializeField]
    private int jewelryBonus;
    [SerializeField]
    [Range(0, 1)]
    private float fireResistanceBonus;
    [SerializeField]
    [Range(0, 1)]
    private float iceResistanceBonus;
    [SerializeField]
    [Range(0, 1)]
    private float lightResistanceBonus;
    [SerializeField]
    [Range(0, 1)]
    private float darkResistanceBonus;

    private void Awake()
    {
        // The serialized references are overwritten here, so the parent must carry all three
        // components.
        enemyHP = gameObject.transform.parent.GetComponent<EnemyHP>();
        enemy = gameObject.transform.parent.GetComponent<Enemy>();
        movement2D = gameObject.transform.parent.GetComponent<Movement2D>();

        // HP and speed bonuses multiply, so 1 keeps the value and 1.5 turns 100 HP into 150; the
        // other bonuses are added.
        enemyHP.maxHP *= hpBonus;
        enemy.dropGold += goldBonus;
        movement2D.moveSpeed *= speedBonus;
        enemyHP.fireResistance += fireResistanceBonus;
        enemyHP.iceResistance += iceResistanceBonus;
        enemyHP.lightResistance += lightResistanceBonus;
        enemyHP.darkResistance += darkResistanceBonus;
        enemy.dropJewelry += jewelryBonus;
    }
}
