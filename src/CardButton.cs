/*
 * Button handlers that raise CardManager's draw count by one per press, or set it straight to the
 * maximum and hide this button.
 */
using UnityEngine;

public class CardButton : MonoBehaviour
{
    public CardManager cardManager;
    private int drawMaxCount;
    
    public void PresedAllCardButton()
    {
        drawMaxCount = cardManager.drawMaxCount;
        cardManager.drawCount = drawMaxCount;
        gameObject.SetActive(false);
    }

    public void PresedCardButton()
    {
        cardManager.drawCount++;
    }
}
