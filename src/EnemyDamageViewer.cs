using UnityEngine;

/// <summary>
/// It holds the floating text prefab and the canvas reference, and has no behaviour.
/// </summary>
public class EnemyDamageViewer : MonoBehaviour
{
    [SerializeField]
    GameObject floatingTextfrefab;

    [SerializeField]
    Transform canvasTransform;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
