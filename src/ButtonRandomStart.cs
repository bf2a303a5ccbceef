/*
 * Moves the label 12.5 units down on click and back up on release, so the two calls must stay
 * paired.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonRandomStart : MonoBehaviour
{
    Vector3 distance = Vector3.down * 12.5f;

    [SerializeField]
    Text text;

    public void RandomButtonClick()
    {
        text.transform.position += distance;
    }

    public void RandomButtonUp()
    {
        text.transform.position -= distance;
    }
}
