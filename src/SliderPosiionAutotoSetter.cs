using UnityEngine;

//distance변수 Vector3.up 로 지정해두면 Enemy의 맨 위에 글자들이 나올 것 같은데 하위 오브젝트로 만들어 두었기 때문에
//Vector3.down 값을 이용하여 아래로 떨어뜨림

public class SliderPosiionAutotoSetter : MonoBehaviour
{
    [SerializeField]
    private Vector3 distance = Vector3.down * 20.0f;
    private Transform targetTransform;
    private RectTransform rectTransform;

    /// <summary>
    /// Must be called before the first LateUpdate, because rectTransform is fetched only here.
    /// </summary>
    public void Setup(Transform target)
    {
        this.targetTransform = target;
        rectTransform = GetComponent<RectTransform>();
    }

    /// <summary>
    /// Runs after the enemy has moved this frame, so the bar follows without a one-frame lag.
    /// </summary>
    private void LateUpdate()
    {
        //만약 에너미가 없어지면 Slider도 없애기
        if(targetTransform == null)
        {
            Destroy(gameObject);
            return;
        }

        //Enemy 월드 위치를 화면좌표로 변환
        Vector3 screenPos = Camera.main.WorldToScreenPoint(targetTransform.position);
        // distance is added after the conversion to screen space, so the default places the bar 20
        // pixels below the enemy.
        rectTransform.position = screenPos + distance;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
