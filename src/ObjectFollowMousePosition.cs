using UnityEngine;

public class ObjectFollowMousePosition : MonoBehaviour
{
    Camera mainCamera;

    private void Awake()
    {
        mainCamera = Camera.main;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // ScreenToWorldPoint is given screen x and y only, so the result is then pinned to z 0.
        Vector3 mouseWorldPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
        transform.position = mainCamera.ScreenToWorldPoint(mouseWorldPosition);
        // Depth is forced to zero so the object stays on the 2D plane whatever the camera's own z
        // is.
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
    }
}
