using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps a single title object alive across scenes. Later duplicates destroy themselves.
/// </summary>
public class Title : MonoBehaviour
{
    static Title Instance;
    // Start is called before the first frame update
    void Start()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
