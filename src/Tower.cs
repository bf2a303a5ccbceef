/*
 * A serializable tower record with card and tower sprites, a name, a grade and draw weights; the
 * copy constructor copies each of these fields into a new object.
 */
using JetBrains.Annotations;
using UnityEngine;

[System.Serializable]
public class Tower
{
	public Sprite cardImage;
	public string towerName;
	public Sprite towerImage;
	public TowerGrade towerGrade;

    public int weight;
	public int InitialWeight;

	public Tower(Tower tower)
	{
		this.towerName = tower.towerName;
		this.cardImage = tower.cardImage;
		this.towerImage = tower.towerImage;
		this.towerGrade = tower.towerGrade;
		this.weight = tower.weight;
        this.InitialWeight = tower.InitialWeight;

    }
}
