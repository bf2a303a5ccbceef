/*
 * Moves the object each frame along moveDirection at moveSpeed units per second. The property
 * clamps negative speeds to zero, but the public field can also be written directly, as Boss does.
 * ResetMoveSpeed restores the inspector speed captured in Awake.
 */
using UnityEngine;

public class Movement2D : MonoBehaviour
{
    #region Private Variables
    [SerializeField] public float moveSpeed;
    private float baseMoveSpeed;
    [SerializeField] private Vector3 moveDirection = Vector3.zero;
    #endregion

    #region Public Variables
    public float MoveSpeed
    {
        get => moveSpeed;
        set => moveSpeed = Mathf.Max(0, value);
    }
    #endregion

    #region Private Methods
    private void Awake()
    {
        baseMoveSpeed = moveSpeed;
    }
    private void Update()
    {
        transform.position += moveDirection * moveSpeed * Time.deltaTime;
    }
    #endregion

        #region Public Methods
    public void StopMove()
    {
        moveSpeed = 0;
    }

    public void ResetMoveSpeed()
    {
        moveSpeed = baseMoveSpeed;
    }

    public void MoveTo(Vector3 direction)
    {
        moveDirection = direction;
    }
    #endregion
}
