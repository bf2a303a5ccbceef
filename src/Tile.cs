using UnityEngine;

public class Tile : MonoBehaviour
{
    /// <summary>
    /// Marks whether a tower occupies this tile; every tile starts empty in Awake.
    /// </summary>
    public bool IsBuildTower { set; get; }
    // Start is called before the first frame update

    private void Awake()
    {
        IsBuildTower = false;
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
