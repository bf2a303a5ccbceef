/*
 * Runs once per launch to seed PlayerPrefs with defaults on the first ever run and then copy the
 * saved values into GameManager and VolumManager. Awake writes the defaults and Start reads them
 * back, so first runs and later runs go through the same comma-joined format. The "GameOn" key
 * marks that loading already happened this session; GameManager deletes it on quit. After Start
 * finishes the object destroys itself.
 */
using UnityEngine;

public class LoadManager : MonoBehaviour
{
    string[] towerLevelArr;
    string[] stackArr;
    string[] realStackArr;
    Inventory inventory;
    [SerializeField] private GameManager gameManager;
    [SerializeField] private VolumManager volumManager;
    private string strArr = "";

    void Awake()
    {
        // When "GameOn" is still set, loading already happened this session, so this copy is
        // destroyed.
        if(PlayerPrefs.HasKey("GameOn"))
        {
            Destroy(gameObject);
        }
        PlayerPrefs.SetInt("GameOn", 0);
        FirstOnGame();
    }

    void Start() //초기화
    {
        GameSetting();
        VolumeSetting();
        
        Destroy(gameObject);
    }

    void FirstOnGame()
    {
        // Only a missing "FirstPlayCheck" key counts as a first run; the defaults are ten tower
        // levels of 1 and zeroed stack arrays, giving for instance "1,1,1,1,1,1,1,1,1,1".
        if (!PlayerPrefs.HasKey("FirstPlayCheck")) //만약 첫실행이라면 실행
        {
            PlayerPrefs.SetInt("jewelry", 0);
            PlayerPrefs.SetFloat("mile", 0);

            for (int i = 0; i < gameManager.towerLevel.Length; i++)
            {
                gameManager.towerLevel[i] = 1;
                strArr += gameManager.towerLevel[i];
                if (i < gameManager.towerLevel.Length - 1)
                {
                    strArr += ",";
                }
            }
            PlayerPrefs.SetString("towerLevel", strArr);
            strArr = "";

            for (int i = 0; i < gameManager.stack.Length; i++)
            {
                gameManager.stack[i] = 0;
                strArr += gameManager.stack[i];
                if (i < gameManager.stack.Length - 1)
                {
                    strArr += ",";
                }
            }
            PlayerPrefs.SetString("stack", strArr);
            strArr = "";

            for (int i = 0; i < gameManager.realStack.Length; i++)
            {
                gameManager.realStack[i] = 0;
                strArr += gameManager.realStack[i];
                if (i < gameManager.realStack.Length - 1)
                {
                    strArr += ",";
                }
            }
            PlayerPrefs.SetString("realStack", strArr);
            strArr = "";
            //볼륨값 최초에 전부 이렇게 정해줌.
            PlayerPrefs.SetFloat("MVolume", -20f);
            PlayerPrefs.SetFloat("BVolume", -10f);
            PlayerPrefs.SetFloat("SVolume", -10f);

            // A saved toggle of 0 means unmuted; 1 means muted.
            PlayerPrefs.SetInt("MToggle", 0);
            PlayerPrefs.SetInt("BToggle", 0);
            PlayerPrefs.SetInt("SToggle", 0);

            PlayerPrefs.SetString("FirstPlayCheck", "Fuck u");
        }
    }

    /// <summary>
    /// Each saved string is split on commas and parsed into the slot with the same index, so it
    /// must hold at most ten entries and each must parse as a number for Convert to succeed.
    /// </summary>
    void GameSetting()
    {
        gameManager.Jewelry = PlayerPrefs.GetInt("jewelry");
        gameManager.mile = PlayerPrefs.GetFloat("mile");

        towerLevelArr = PlayerPrefs.GetString("towerLevel").Split(',');
        for (int i = 0; i < towerLevelArr.Length; i++)
        {
            gameManager.towerLevel[i] = System.Convert.ToInt32(towerLevelArr[i]);
        }

        stackArr = PlayerPrefs.GetString("stack").Split(',');
        for (int i = 0; i < stackArr.Length; i++)
        {
            gameManager.stack[i] = System.Convert.ToSingle(stackArr[i]);
        }

        realStackArr = PlayerPrefs.GetString("realStack").Split(',');
        for (int i = 0; i < realStackArr.Length; i++)
        {
            gameManager.realStack[i] = System.Convert.ToSingle(realStackArr[i]);
        }
    }

    void VolumeSetting() //4개 빼고 다 항상 값이 유동적임으로 그냥 넣어줘야함
    {
        volumManager.mainValue = PlayerPrefs.GetFloat("MVolume");
        volumManager.bgmValue = PlayerPrefs.GetFloat("BVolume");
        volumManager.sfxValue = PlayerPrefs.GetFloat("SVolume");

        // Toggles are only switched on for a saved 1; a saved 0 leaves them as they are.
        if (PlayerPrefs.GetInt("MToggle") == 1)
        {
            volumManager.mainToggle.isOn = true;
        }
        if (PlayerPrefs.GetInt("BToggle") == 1)
        {
            volumManager.bgmToggle.isOn = true;
        }
        if(PlayerPrefs.GetInt("SToggle") == 1)
        {
            volumManager.sfxToggle.isOn = true;
        }
    }
}
