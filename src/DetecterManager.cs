using UnityEngine;
using UnityEngine.UI;

public class DetecterManager : MonoBehaviour
{
    //카메라, ray, hit 생성
    public Card card;
    Camera mainCamera;
    Ray ray;
    RaycastHit hit;

    /// <summary>
    /// This survives scene loads; mainCamera is cached here and fetched again once its scene is
    /// gone.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        mainCamera = Camera.main;
    }

    void Start()
    {
        
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            if (mainCamera == null) mainCamera = Camera.main;
            ray = mainCamera.ScreenPointToRay(Input.mousePosition);
            if(Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                // The CompareTag result is discarded, so this click check has no effect.
                hit.transform.CompareTag("Card");
            }
        }
    }
}
