/*
 * Forwards this button's tower type and its own GameObject to TowerSpawner's no-cost placement.
 */
using UnityEngine;

public class ButtonRandom : MonoBehaviour
{
    TowerSpawner towerSpawner;
    RandomTowerSpawner randomTowerspawner;

    public int towerType;

    public void ReadyToTower()
    {
        towerSpawner.NotCostReadyToSpawnTower(towerType, this.gameObject);
    }
    void Start()
    {
        // These lookups by object name happen in Start, so ReadyToTower needs Start to have run
        // first.
        towerSpawner = GameObject.Find("TowerSpawner").GetComponent<TowerSpawner>();
        randomTowerspawner = GameObject.Find("RandomButtonSpawner").GetComponent<RandomTowerSpawner>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
