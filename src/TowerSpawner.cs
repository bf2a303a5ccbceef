using UnityEngine;

/// <summary>
/// Places a tower bought from the random belt: the belt button readies it, the next click on a free
/// tile builds it there.
/// </summary>
public class TowerSpawner : MonoBehaviour
{
    [SerializeField]
    private TowerTemplate[] towerTemplate; // TowerGrade 순서, 0 ~ 9
    [SerializeField]
    private EnemySpawner enemySpawner;
    [SerializeField]
    private SystemTextViewer systemTextViewer;
    [SerializeField]
    private RandomTowerSpawner randomTowerSpawner;

    private bool isOnTowerButton = false;
    private int towerType;
    private GameObject towerButton;
    private GameObject followTowerClone = null;

    private Camera mainCamera;
    private Ray ray;
    private RaycastHit hit;

    private void Awake()
    {
        mainCamera = Camera.main;
    }

    /// <summary>
    /// Gold was already paid when the belt button was rolled, so nothing is charged here.
    /// </summary>
    public void NotCostReadyToSpawnTower(int towerType, GameObject button)
    {
        if (isOnTowerButton == true)
        {
            return;
        }

        this.towerType = towerType;
        towerButton = button;
        isOnTowerButton = true;
        // 마우스를 따라다니는 임시 타워
        followTowerClone = Instantiate(towerTemplate[towerType].followTowerPrefab);
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ray = mainCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                Tile tile = hit.transform.GetComponent<Tile>();
                if (tile != null)
                {
                    SpawnTower(tile);
                }
            }
        }
    }

    private void SpawnTower(Tile tile)
    {
        if (isOnTowerButton == false)
        {
            return;
        }

        if (tile.IsBuildTower == true)
        {
            systemTextViewer.PrintText(SystemType.Build);
            return;
        }

        isOnTowerButton = false;
        tile.IsBuildTower = true;

        GameObject clone = Instantiate(towerTemplate[towerType].towerPrefeb, tile.transform.position, Quaternion.identity);
        clone.GetComponent<TowerWeapon>().Setup(towerType, enemySpawner);

        Destroy(followTowerClone);
        randomTowerSpawner.DestroyButton(towerButton);
    }
}
