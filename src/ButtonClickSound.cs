/*
 * Plays the serialized up or down clip through this object's AudioSource, which Awake caches, so
 * ButtonUP and ButtonDown must only run after Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClickSound : MonoBehaviour
{
    private AudioSource audioSource;

    [SerializeField]
    private AudioClip upSound;
    [SerializeField]
    private AudioClip downSound;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void ButtonUP()
    {
        audioSource.clip = upSound;
        audioSource.Play();
    }

    public void ButtonDown()
    {
        audioSource.clip = downSound;
        audioSource.Play();
    }
}
