using System.Collections;
using UnityEngine;

/// <summary>
/// A placed tower: it searches the nearest enemy in range, then fires cannon shots or burns it with
/// a laser. Its values are the template's weapon entry at the tower's level from the Inventory.
/// </summary>
public class TowerWeapon : MonoBehaviour
{
    [SerializeField]
    private TowerTemplate towerTemplate;
    [SerializeField]
    private WeaponType weaponType;
    [SerializeField]
    private GameObject projectilePrefab;

    private WeaponState weaponState = WeaponState.SearchTarget;
    private Transform attackTarget = null;
    private EnemySpawner enemySpawner;
    private GameManager gameManager;
    private int towerType;

    // 레벨은 1부터, 레벨 하나에 weapon 하나
    private TowerTemplate.Weapon Weapon => towerTemplate.weapon[gameManager.towerLevel[towerType] - 1];

    public float Slow => Weapon.slow;

    public void Setup(int towerType, EnemySpawner enemySpawner)
    {
        this.towerType = towerType;
        this.enemySpawner = enemySpawner;
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        ChangeState(WeaponState.SearchTarget);
    }

    public void ChangeState(WeaponState newState)
    {
        StopCoroutine(weaponState.ToString());
        weaponState = newState;
        StartCoroutine(weaponState.ToString());
    }

    private IEnumerator SearchTarget()
    {
        while (true)
        {
            attackTarget = FindClosestAttackTarget();

            if (attackTarget != null)
            {
                if (weaponType == WeaponType.Cannon)
                {
                    ChangeState(WeaponState.TryAttackCannon);
                }
                else if (weaponType == WeaponType.Laser)
                {
                    ChangeState(WeaponState.TryAttackLaser);
                }
            }

            yield return null;
        }
    }

    private IEnumerator TryAttackCannon()
    {
        while (true)
        {
            if (IsPossibleToAttackTarget() == false)
            {
                ChangeState(WeaponState.SearchTarget);
                break;
            }

            TowerTemplate.Weapon weapon = Weapon;
            GameObject clone = Instantiate(projectilePrefab, transform.position, Quaternion.identity);
            clone.GetComponent<Projectlie2>().Setup(attackTarget, weapon.damage, weapon.fireElemental, weapon.iceElemental, weapon.lightElemental, weapon.darkElemental);

            yield return new WaitForSeconds(weapon.rate);
        }
    }

    private IEnumerator TryAttackLaser()
    {
        while (true)
        {
            if (IsPossibleToAttackTarget() == false)
            {
                ChangeState(WeaponState.SearchTarget);
                break;
            }

            // 초당 값이므로 프레임 시간을 곱한다
            TowerTemplate.Weapon weapon = Weapon;
            float t = Time.deltaTime;
            attackTarget.GetComponent<EnemyHP>().LaserTakeDamage(weapon.damage * t, weapon.fireElemental * t, weapon.iceElemental * t, weapon.lightElemental * t, weapon.darkElemental * t);

            yield return null;
        }
    }

    private Transform FindClosestAttackTarget()
    {
        float closestDistance = Mathf.Infinity;
        Transform closest = null;

        for (int i = 0; i < enemySpawner.EnemyList.Count; i++)
        {
            float distance = Vector3.Distance(enemySpawner.EnemyList[i].transform.position, transform.position);
            if (distance <= Weapon.range && distance <= closestDistance)
            {
                closestDistance = distance;
                closest = enemySpawner.EnemyList[i].transform;
            }
        }

        return closest;
    }

    private bool IsPossibleToAttackTarget()
    {
        if (attackTarget == null)
        {
            return false;
        }

        return Vector3.Distance(attackTarget.position, transform.position) <= Weapon.range;
    }
}
