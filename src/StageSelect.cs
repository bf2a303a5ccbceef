/*
 * Left and right buttons that move GameManager's stageNum within 1 to 10, calling ChageStage after
 * each step so the stage name updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageSelect : MonoBehaviour
{
    [SerializeField] private GameManager gameManager;

    void Start()
    {
    }

    public void StageChangeLeft()
    {
        if (gameManager.stageNum > 1)
        {
            gameManager.stageNum--;
            gameManager.ChageStage();
        }
    }
    public void StageChangeRight()
    {
        if (gameManager.stageNum < 10)
        {
            gameManager.stageNum++;
            gameManager.ChageStage();
        }
    }

    void Update()
    {
        
    }
}
