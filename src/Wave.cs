/*
 * Serializable per-wave data: a spawn time, a maximum enemy count and enemy prefabs.
 */
using UnityEngine;

[System.Serializable]
public struct Wave
{
    public float spawnTime;
    public int maxEnemyCount;
    public GameObject[] enemyPrefabs;
}
