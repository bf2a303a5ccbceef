/*
 * Sell removes the GameObject this component sits on.
 */
using UnityEngine;

public class SellProp : MonoBehaviour
{
    public void Sell()
    {
        Destroy(gameObject);
    }
}
