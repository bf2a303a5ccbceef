/*
 * Keeps one persistent instance holding the player's jewels, mileage and three ten-slot per-tower
 * arrays, and drives menu panels and scene changes from UI buttons. Scene loads go through Invoke
 * with a 0.5 second delay while a loading panel shows for the same half second. Update shows
 * either the main menu or the in-game option buttons by comparing the active scene name with
 * "MainMenu" every frame. On quit the currency and arrays are written to PlayerPrefs as
 * comma-joined strings, which LoadManager parses back on the next launch.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    [HideInInspector] public int Jewelry; // 보석 재화
    /// <summary>
    /// Ten slots, one per tower grade; StoreManager's StackUp uses indices 0 to 9 in the order
    /// Normal, Dark, Light, Ice, Fire, then the five Layser grades.
    /// </summary>
    [HideInInspector] public int[] towerLevel = new int[10];
    [HideInInspector] public float[] stack = new float[10];
    [HideInInspector] public float[] realStack = new float[10];
    [HideInInspector] public float mile;

    [SerializeField] private GameObject mainMenu;
    [SerializeField] private GameObject optionPanel;
    [SerializeField] private GameObject opInMainBtn;
    [SerializeField] private GameObject opInEscBtn;
    [SerializeField] private GameObject exitPanel;

    [SerializeField] private GameObject loadPanel;

    /// <summary>
    /// Shared scratch buffer for building the save strings; it is emptied after each key so the
    /// next key does not inherit the previous text.
    /// </summary>
    private string strArr = "";

    static GameManager Instance;

    [SerializeField] private Text stageText;

    public int stageNum = 1;
    public string selectedStage = "Stage01";

    void Start()
    {
        // A second copy arriving with a later scene load destroys itself, so the first instance
        // and the values it holds stay the only ones.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu") // 현재 씬이 Menu라면 메인메뉴와 메인버튼이 보이게
        {
            mainMenu.SetActive(true);
            opInEscBtn.SetActive(false);
            opInMainBtn.SetActive(false);
        }
        else
        {
            mainMenu.SetActive(false);
            opInEscBtn.SetActive(true);
            opInMainBtn.SetActive(true);
        }
    }

    IEnumerator Disable(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        loadPanel.SetActive(false);
    }
    void LoadGame()
    {
        SceneManager.LoadScene(selectedStage);
    }

    void LoadingPanel()
    {
        loadPanel.SetActive(true);
        StartCoroutine(Disable(0.5f));
    }

    public void LoadGameScene()
    {
        LoadingPanel();
        // The panel is shown now and hidden by the coroutine after 0.5 seconds, the same moment
        // the stage scene starts loading.
        Invoke("LoadGame", 0.5f);
    }
    void LoadStore()
    {
        LoadingPanel();
        SceneManager.LoadScene("Inventory");
    }
    /// <summary>
    /// Maps stageNum 1 to 9 onto "Stage01" to "Stage09" and 10 onto "Boss", showing the name on
    /// stageText; any other value changes nothing. For example stageNum 3 selects "Stage03".
    /// </summary>
    public void ChageStage()
    {
        switch (stageNum)
        {
            case 1:
                selectedStage = "Stage01";
                stageText.text = (selectedStage);
                break;
            case 2:
                selectedStage = "Stage02";
                stageText.text = (selectedStage);
                break;
            case 3:
                selectedStage = "Stage03";
                stageText.text = (selectedStage);
                break;
            case 4:
                selectedStage = "Stage04";
                stageText.text = (selectedStage);
                break;
            case 5:
                selectedStage = "Stage05";
                stageText.text = (selectedStage);
                break;
            case 6:
                selectedStage = "Stage06";
                stageText.text = (selectedStage);
                break;
            case 7:
                selectedStage = "Stage07";
                stageText.text = (selectedStage);
                break;
            case 8:
                selectedStage = "Stage08";
                stageText.text = (selectedStage);
                break;
            case 9:
                selectedStage = "Stage09";
                stageText.text = (selectedStage);
                break;
            case 10:
                selectedStage = "Boss";
                stageText.text = (selectedStage);
                break;
            default:
                break;
        }
    }

    public void ChageStageText()
    {
        stageText.text = "시작 하기";
    }

    public void LoadStoreScene()
    {
        Invoke("LoadStore", 0.5f);
    }

    void LoadRealStore()
    {
        SceneManager.LoadScene("Store");
    }

    public void LoadRealStoreScene()
    {
        Invoke("LoadRealStore", 0.5f);
    }

    void HomeButton()
    {
        SceneManager.LoadScene("MainMenu");
        
    }
    public void HomeButton_Use()
    {

        Invoke("HomeButton", 0.5f);
        // The option panel closes immediately; the main menu scene loads half a second later.
        optionPanel.SetActive(false);
    }

    public void Option_Btn_Click() // 옵션 ON
    {
        optionPanel.SetActive(true);
    }

    public void Option_Back_Click() // 옵션 OFF
    {
        optionPanel.SetActive(false);
    }

    public void Exit_Btn_Click() // 탈출 ON
    {
        exitPanel.SetActive(true);
        // Setting timeScale to 0 freezes time-scaled updates until Exit_Back_Click sets it back to
        // 1.
        Time.timeScale = 0;
    }

    public void Exit_Back_Click() // 탈출 OFF
    {
        exitPanel.SetActive(false);
        Time.timeScale = 1;
    }

    public void Escape() // 게임 꺼버림
    {
        Application.Quit();
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("jewelry", Jewelry);
        PlayerPrefs.SetFloat("mile", mile);
        // Ten levels of 1 give "1,1,1,1,1,1,1,1,1,1": a comma follows every element but the last.
        for (int i = 0; i < towerLevel.Length; i++)
        {
            strArr += towerLevel[i];
            if (i < towerLevel.Length - 1)
            {
                strArr += ",";
            }
        }
        PlayerPrefs.SetString("towerLevel", strArr);
        strArr = "";

        for (int i = 0; i < stack.Length; i++)
        {
            strArr += stack[i];
            if (i < stack.Length - 1)
            {
                strArr += ",";
            }
        }
        PlayerPrefs.SetString("stack", strArr);
        strArr = "";

        for (int i = 0; i < realStack.Length; i++)
        {
            strArr += realStack[i];
            if (i < realStack.Length - 1)
            {
                strArr += ",";
            }
        }
        PlayerPrefs.SetString("realStack", strArr);
        strArr = "";
        // Removing this key lets LoadManager treat the next launch as a fresh session and load the
        // saved values again.
        PlayerPrefs.DeleteKey("GameOn");
    }

}
