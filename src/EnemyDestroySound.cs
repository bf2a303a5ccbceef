/*
 * Plays the serialized clip through this object's AudioSource at start, then destroys the object
 * after one second.
 */
using UnityEngine;

public class EnemyDestroySound : MonoBehaviour
{
    [SerializeField]
    private AudioClip audioClip;
    private AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Start()
    {
        audioSource.clip = audioClip;
        audioSource.Play();

        // Any clip longer than one second is cut off when the object is destroyed.
        Destroy(gameObject, 1f);
    }
}
