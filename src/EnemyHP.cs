/*
 * Tracks an enemy's health and turns hits into damage: each positive elemental part is cut by its
 * resistance fraction and multiplied by 1.5 when it counters the enemy's own element, then plain
 * damage is added. TakeDamage also spawns a colored floating number, while LaserTakeDamage applies
 * the same math without one. Both flash the sprite, and at zero or less health they spawn the
 * death effects and report one kill to Enemy, guarded by isDie.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyHP : MonoBehaviour
{
    float addResistance = 1.5f; //불 -> 얼음 = 불 데미지 * addresistance(1.5), 타입에 대해 약하고 다른 타입에대해서는 그냥 데미지.

    [HeaderAttribute("Type")]
    [SerializeField]
    private ElementType elementType;

    [SerializeField]
    public float maxHP;

    [SerializeField]
    [Range(0, 1)]
    public float fireResistance;
    [SerializeField]
    [Range(0, 1)]
    public float iceResistance;
    [SerializeField]
    [Range(0, 1)]
    public float lightResistance;
    [SerializeField]
    [Range(0, 1)]
    public float darkResistance;

    [SerializeField] //속성별 데미지 출력하기 위해 가져옴
    [Range(0, 1)]
    GameObject floatingTextPrefab;

    [SerializeField]
    private float currentHP; //currentHP란 냅둠

    /// <summary>
    /// Set on the first lethal hit; after that both damage methods return at once, so OnDie(kill)
    /// is reported only once.
    /// </summary>
    bool isDie;

    [SerializeField]
    Vector3 FlotingTextdistance = Vector3.up * 30;

    Enemy enemy;

    SpriteRenderer spriteRenderer;

    #region 함수
    public float MaxHP
    {
        get
        {
            return maxHP;
        }
    }
    public float CurrentHP
    {
        get
        {
            return currentHP;
        }
    }
    public float FireResistance
    {
        get
        {
            return fireResistance;
        }
    }
    public float IceResistance
    {
        get
        {
            return iceResistance;
        }
    }
    public float LightResistance
    {
        get
        {
            return lightResistance;
        }
    }
    public float DarkResistance
    {
        get
        {
            return darkResistance;
        }
    }

    #endregion


    [SerializeField]
    GameObject explosionEffect;

    [SerializeField]
    float waveBonusHP; //웨이브 보너스

    [SerializeField]
    GameObject destroySound;


    private void Awake()
    {
        enemy = GetComponent<Enemy>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Each call scales the current maxHP by (1 + waveBonusHP * currentWave), giving 256 in the
    /// example. EnemySpawner calls it right after Instantiate, before Start copies maxHP into
    /// currentHP, so the boosted value becomes the starting health.
    /// </summary>
    public void setHP(int currentWave)
    {
        maxHP+= maxHP * waveBonusHP * currentWave; // 160 + 160 * 0.3 * 2
    }

    public void TakeDamage(float damage, float fireElemental, float iceElemental, float lightElemental, float darkElemental)
    {
        float combineDamage = 0f;
        // Color code for the floating text: 0 is plain, and 1 to 4 are fire, ice, light and dark.
        // When several elements are positive, the last one checked wins, in the order dark, then
        // light, then ice, then fire.
        int Damagetype = 0;

        if (isDie == true)
        {
            return;
        }

        // Example: fire 20 with fireResistance 0.25 against an Ice enemy adds (20 - 5) * 1.5 =
        // 22.5; against any other element it adds 15.
        if (fireElemental > 0)
        {
            // A resistance above 1 skips this element's damage entirely, but the color code below
            // is still set.
            if (fireResistance <= 1)
            {
                if(elementType == ElementType.Ice)
                {
                    combineDamage += (fireElemental - (fireElemental * fireResistance)) * addResistance;
                }
                else
                {
                    combineDamage += fireElemental - (fireElemental * fireResistance);
                }
            }

            Damagetype = 1;
        }

        if (iceElemental > 0)
        {
            if (iceResistance <= 1)
            {
                if (elementType == ElementType.Fire)
                {
                    combineDamage += (iceElemental - (iceElemental * iceResistance)) * addResistance;
                }
                else
                {
                    combineDamage += iceElemental - (iceElemental * iceResistance);
                }
            }

            Damagetype = 2;
        }

        if (lightElemental > 0)
        {
            if (lightResistance <= 1)
            {
                if (elementType == ElementType.Dark)
                {
                    combineDamage += (lightElemental - (lightElemental * lightResistance)) * addResistance;
                }
                else
                {
                    combineDamage += lightElemental - (lightElemental * lightResistance);
                }
            }
            Damagetype = 3;
        }
            

        if (darkElemental > 0)
        {
            if (darkResistance <= 1)
            {
                if (elementType == ElementType.Light)
                {
                    combineDamage += (darkElemental - (darkElemental * darkResistance)) * addResistance;
                }
                else
                {
                    combineDamage += darkElemental - (darkElemental * darkResistance);
                }
            }

            Damagetype = 4;
        }

        // Plain damage is added without resistance or element scaling, so a base of 10 on top of
        // the 22.5 above totals 32.5.
        combineDamage += damage;
        // The number is shown before health is reduced, including on the killing hit.
        SpawnEnemyDamageViewer(combineDamage,Damagetype);
        currentHP -= combineDamage;

        // Stopping first restarts the flash on repeated hits instead of stacking coroutines that
        // would reset alpha at different times.
        StopCoroutine("HitAlphaAnimation");
        StartCoroutine("HitAlphaAnimation");

        // Effects are spawned at the enemy's position before OnDie hands the enemy to the spawner,
        // which destroys it.
        if (currentHP <= 0)
        {
            Instantiate(destroySound, transform.position, Quaternion.identity);
            Instantiate(explosionEffect, transform.position, Quaternion.identity);
            isDie = true;

            enemy.OnDie(EnemyDestroyType.kill);
        }
    }

    /// <summary>
    /// Same damage rules as TakeDamage, but it shows no floating number and keeps no color code.
    /// </summary>
    public void LaserTakeDamage(float damage, float fireElemental, float iceElemental, float lightElemental, float darkElemental)
    {
        float combineDamage = 0f;

        if (isDie == true)
        {
            return;
        }

        if (fireElemental > 0 && fireResistance <= 1)
        {
            if (elementType == ElementType.Ice)
            {
                combineDamage += (fireElemental - (fireElemental * fireResistance)) * addResistance;
            }
            else
            {
                combineDamage += fireElemental - (fireElemental * fireResistance);
            }
        }
            

        if (iceElemental > 0 && iceResistance <= 1)
        {
            if (elementType == ElementType.Fire)
            {
                combineDamage += (iceElemental - (iceElemental * iceResistance)) * addResistance;
            }
            else
            {
                combineDamage += iceElemental - (iceElemental * iceResistance);
            }
        }

        if (lightElemental > 0 && lightResistance <= 1)
        {
            if (elementType == ElementType.Dark)
            {
                combineDamage += (lightElemental - (lightElemental * lightResistance)) * addResistance;
            }
            else
            {
                combineDamage += lightElemental - (lightElemental * lightResistance);
            }
        }

        if (darkElemental > 0 && darkResistance <= 1)
        {
            if (elementType == ElementType.Light)
            {
                combineDamage += (darkElemental - (darkElemental * darkResistance)) * addResistance;
            }
            else
            {
                combineDamage += darkElemental - (darkElemental * darkResistance);
            }
        }

        combineDamage += damage;

        currentHP -= combineDamage;

        StopCoroutine("HitAlphaAnimation");
        StartCoroutine("HitAlphaAnimation");

        if (currentHP <= 0)
        {
            Instantiate(destroySound, transform.position, Quaternion.identity);
            Instantiate(explosionEffect, transform.position, Quaternion.identity);
            isDie = true;

            enemy.OnDie(EnemyDestroyType.kill);
        }
    }

    /// <summary>
    /// Dims the sprite to 70% opacity for 0.05 seconds, then restores full opacity, keeping its
    /// RGB.
    /// </summary>
    IEnumerator HitAlphaAnimation()
    {
        Color color = spriteRenderer.color;
        color.a = 0.7f;
        spriteRenderer.color = color;

        yield return new WaitForSeconds(0.05f);

        color.a = 1f;
        spriteRenderer.color = color;
    }
    /// <summary>
    /// Creates the damage number, puts it under the object named Canvas, and places it at the
    /// enemy's screen position plus FlotingTextdistance. That offset is therefore in screen pixels,
    /// 30 up by default.
    /// </summary>
    void SpawnEnemyDamageViewer(float combineDamage, int DamageType)
    {
        GameObject clone = Instantiate(floatingTextPrefab, transform.position, Quaternion.identity);
        clone.GetComponent<FloatingText1>().Setup(combineDamage, DamageType);

        Transform canvasTransform = GameObject.Find("Canvas").GetComponent<Transform>(); //Canvas 연결하기
        clone.transform.SetParent(canvasTransform); //부모는 Canvas인데, 캔버스의 컴포넌트 Transform을 가져와 적용해줌

        //위치 바꾸기
        Vector3 worldPosition = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
        clone.transform.position = worldPosition + FlotingTextdistance;
    }
    /// <summary>
    /// Starts at full health; when spawned by EnemySpawner, maxHP is already wave-scaled by setHP.
    /// </summary>
    void Start()
    {
        currentHP = maxHP;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
