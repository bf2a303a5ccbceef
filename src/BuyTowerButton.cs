/*
 * Shifts the tower image and price 3 units down while pressed and back on release; each click call
 * needs a matching up call, or the offset accumulates.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BuyTowerButton : MonoBehaviour
{
    Vector3 distance = Vector3.down * 3;

    [SerializeField]
    Image towerImage;

    [SerializeField]
    TextMeshProUGUI towerPrice;

    public void BuyButtonClick()
    {
        towerImage.transform.position += distance;
        towerPrice.transform.position += distance;
    }

    public void BuyButtonUp()
    {
        towerImage.transform.position -= distance;
        towerPrice.transform.position -= distance;
    }
}
