/*
 * Panel starts hidden, and either button hides it again.
 */
using UnityEngine;

public class ExitPanel : MonoBehaviour
{
    [SerializeField]
    private PlayerHP playerHP;

    void Awake()
    {
        gameObject.SetActive(false);
    }

    public void NotButton()
    {
        gameObject.SetActive(false);
    }

    public void YesButton()
    {
        gameObject.SetActive(false);
        // Yes also applies 10000 damage to the assigned PlayerHP.
        playerHP.TakeDamage(10000f);
    }
}
