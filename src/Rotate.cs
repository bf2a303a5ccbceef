using UnityEngine;

public class Rotate : MonoBehaviour
{
    private float RotateSpeed = 10f;

    // Update is called once per frame
    void Update()
    {
        // Spins around z at 10 degrees per second, independent of frame rate.
        transform.Rotate(0f, 0f, RotateSpeed * Time.deltaTime);
    }
}
