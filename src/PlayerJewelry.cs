/*
 * Holds the player's jewelry count and clamps any value set below zero to zero.
 */
using UnityEngine;

public class PlayerJewelry : MonoBehaviour
{
    [SerializeField]
    private int currentJewelry;

    public int CurrentJewelry
    {
        set => currentJewelry = Mathf.Max(0, value);
        get => currentJewelry;
    }
}
