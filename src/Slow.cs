/*
 * Slows enemies that enter this trigger by the Slow fraction of the parent TowerWeapon, and resets
 * their speed when they leave.
 */
using UnityEngine;

public class Slow : MonoBehaviour
{
    private TowerWeapon towerWeapon;
    private void Awake()
    {
        towerWeapon = GetComponentInParent<TowerWeapon>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!collision.CompareTag("Enemy"))
            return;

        Movement2D movement2D = collision.GetComponent<Movement2D>();
        // A Slow of 0.3 turns speed 2 into 1.4, and each entry cuts the current speed again.
        movement2D.MoveSpeed -= movement2D.MoveSpeed * towerWeapon.Slow;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (!collision.CompareTag("Enemy"))
            return;

        Movement2D movement2D = collision.GetComponent<Movement2D>();
        movement2D.ResetMoveSpeed();
    }
}
