/*
 * Activates the assigned exit panel whenever ExitButtonClick is called.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour
{
    [SerializeField]
    GameObject exitPanel;

    public void ExitButtonClick()
    {
        exitPanel.SetActive(true);
    }
}
