using UnityEngine;

public class BGPrefabs : MonoBehaviour
{
    private float moveSpeed;
    private float rotateSpeed;
    private float scale;

    /// <summary>
    /// Each shape gets its own random size and speeds once at spawn.
    /// </summary>
    void Start()
    {
        // 배경 크기 범위 설정
        scale = Random.Range(3f, 9f);
        transform.localScale = new Vector3(scale, scale, scale);

        // 배경 이동 속도 범위 설정
        moveSpeed = Random.Range(1f, 2f);

        // 배경 회전 속도 범위 설정
        rotateSpeed = Random.Range(5f, 30f);
    }

    void Update()
    {
        // 배경 속도 및 회전 설정
        transform.position += new Vector3(moveSpeed * Time.deltaTime, 0, 0);
        transform.Rotate(0f, 0f, rotateSpeed * Time.deltaTime);

        // 배경이 벗어나면 배경 제거
        if (transform.position.x > 16)
        {
            Destroy(this.gameObject);
        }
    }
}
