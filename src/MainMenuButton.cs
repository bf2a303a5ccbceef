/*
 * Press and release handlers that shift the label 8 units down and back up, playing a sound for
 * each, for a pressed-button look.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuButton : MonoBehaviour
{
    Vector3 distance = Vector3.down * 8f;
    [SerializeField] private Text text;

    [SerializeField] private AudioSource buttonDown;
    [SerializeField] private AudioSource buttonUp;

    public void RandomButtonClick()
    {
        text.transform.position += distance;
        buttonDown.Play();
    }

    public void RandomButtonUp()
    {
        text.transform.position -= distance;
        buttonUp.Play();
    }
}
