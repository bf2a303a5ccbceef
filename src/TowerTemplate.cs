/*
 * Stores a tower type's data as a ScriptableObject asset made from Unity's Create menu: prefabs, a
 * prop sprite, and Weapon entries that each hold damage, elemental, slow, buff, rate, range, cost
 * and sell values.
 */
using UnityEngine;

[CreateAssetMenu]
public class TowerTemplate : ScriptableObject {
    [System.Serializable]
    public struct Weapon {
        public Sprite sprite;
        public float damage;
        public float fireElemental;
        public float iceElemental;
        public float lightElemental;
        public float darkElemental;
        public float slow;
        public float buff; 
        public float rate;
        public float range;
        public int cost;
        public int sell;        
    }

    public GameObject towerPrefeb;
    public GameObject followTowerPrefab;
    public GameObject towerPropPrefab;
    public Sprite towerProp;
    public Weapon[] weapon;    
}
