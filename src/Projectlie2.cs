/*
 * Moves a projectile toward the target given in Setup and hits it with base and elemental damage
 * through EnemyHP.TakeDamage. When the target is hit or gone, the projectile stops, plays its clip
 * once, starts the destroy animation and removes itself after animTime seconds. Setup must run
 * before the first Update, because it fetches the components that Update uses.
 */
using UnityEngine;

public class Projectlie2 : MonoBehaviour
{
    private Movement2D movement2D;
    private Transform target;
    private float damage;

    [SerializeField]
    private float animTime = 0.4f;
    Animator animator;

    private float fireElemental;
    private float iceElemental;
    private float lightElemental;
    private float darkElemental;

    //총알이 obj에 맞았을 때 나는 소리
    AudioSource bulletDestroy;
    [SerializeField]
    private AudioClip clip;
    /// <summary>
    /// Makes the hit sound play at most once, since both Update and the trigger can reach the stop
    /// steps.
    /// </summary>
    bool audioCount = true;

    //data(타겟의 위치, 데미지)를 설정
    public void Setup(Transform target, float damage, float fireElemental, float iceElemental, float lightElemental, float darkElemental)
    {
        bulletDestroy = GetComponent<AudioSource>();
        movement2D = GetComponent<Movement2D>();
        animator = GetComponent<Animator>();
        this.target = target;
        this.damage = damage;
        this.fireElemental = fireElemental;
        this.iceElemental = iceElemental;
        this.lightElemental = lightElemental;
        this.darkElemental = darkElemental;
    }

    private void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {
        // A destroyed target compares equal to null in Unity, so this branch also covers an enemy
        // removed some other way.
        if(target != null)
        {
            Vector3 direction = (target.position - transform.position).normalized;
            movement2D.MoveTo(direction);
        }
        else
        {
            Vector3 direction = Vector3.zero;
            movement2D.MoveTo(direction);

            if (audioCount)
            {
                bulletDestroy.PlayOneShot(clip);
                audioCount = false;
            }
            animator.SetBool("isDestroy", true);
            Invoke("AttackDestroy", animTime);
        }
    }
    //콜라이더체크
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //태그 확인
        if (!collision.CompareTag("Enemy"))
            return;

        //목표물이 아니면 패스
        if (collision.transform != target)
            return;

        collision.GetComponent<EnemyHP>().TakeDamage(damage,this.fireElemental,this.iceElemental, this.lightElemental, this.darkElemental);

        // Clearing the target sends later Updates into the stop branch and makes further
        // collisions fail the target check.
        target = null;

        //총알이 적을 맞춘 뒤 사라짐
        Vector3 direction = Vector3.zero;
        movement2D.MoveTo(direction);

        if (audioCount)
        {
            bulletDestroy.PlayOneShot(clip);
            audioCount = false;
        }
        animator.SetBool("isDestroy", true);
        Invoke("AttackDestroy", animTime);
    }

    private void AttackDestroy()
    {
        Destroy(gameObject);
    }
}
