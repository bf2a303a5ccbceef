/*
 * Holds a static instance field and an Inventory reference; both hooks are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryData : MonoBehaviour
{
	public static InventoryData instance;
	public Inventory currentinventory;
	void Start()
    {
    }

    void Update()
    {
        
    }
}
