using UnityEngine;

public class ExplosionEnemy : MonoBehaviour
{
    private void Awake()
    {
        Destroy(gameObject, 0.6f);
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
