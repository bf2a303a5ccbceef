using UnityEngine;

/// <summary>
/// Spawns a random background image at x = -12 with a random y in [-4, 4).
/// </summary>
public class MenuBG : MonoBehaviour
{
    //스폰될 랜덤 아이템들의 프리팹
    [SerializeField] private GameObject[] imagePrefabs;

    //스폰 시간 조절을 위한 변수 (최초 3초이후에 스폰)
    float currentTime = 3.0f;
    float spawnTime = 3.0f;

    //랜덤으로 생성될 이미지의 타입
    int type = 0;

    void Update()
    {
        currentTime += Time.deltaTime;
        //스폰시간이 되면 이미지 생성과 현재시간 초기화
        if ((currentTime / spawnTime) > 1)
        {
            //스폰될 타입은 정해진 범위안에서 설정하는 코드
            type = Random.Range(0, imagePrefabs.Length);
            GameObject image = Instantiate(imagePrefabs[type], new Vector3(-12f, 0f, 0f), Quaternion.identity);
            float rand = Random.Range(-4f,4f);
            image.transform.position = new Vector3(image.transform.position.x, rand, image.transform.position.z);
            currentTime = 0;
        }
    }
}
