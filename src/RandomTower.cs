/*
 * Serializable pairing of a tower prefab with its selection weight; the constructor copies both
 * fields.
 */
using System;

[Serializable]
public class RandomTower
{
    public UnityEngine.GameObject randomTowerPrefab;
    public int weight;

    public RandomTower(RandomTower randomTower)
    {
        randomTowerPrefab = randomTower.randomTowerPrefab;
        weight = randomTower.weight;
    }
}
