using UnityEngine;

public class TowerAttackRange : MonoBehaviour
{
    /// <summary>
    /// Shows the indicator centred on position; OffAttackRange hides it again.
    /// </summary>
    public void OnAttackRange(Vector3 position, float range)
    {
        gameObject.SetActive(true);

        //x,y 를 time 2로 해야 range 2만큼 반지름을 갖는 범위
        float scaleMultiplier = range * 2.0f;

        // For example, range 3 gives a scale of 6 on both axes.
        transform.localScale = Vector3.one * scaleMultiplier;
        transform.position = position;
    }

    public void OffAttackRange()
    {
        gameObject.SetActive(false);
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
