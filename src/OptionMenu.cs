/*
 * Persistent options panel that fills its volume sliders and mute toggles from PlayerPrefs on
 * Start and opens or closes the panel from buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionMenu : MonoBehaviour
{
    [SerializeField] private GameObject optionPanel;
    [SerializeField] private GameObject 옵션버튼;
    static OptionMenu Instance;

    public Slider MVolume;
    public Slider BVolume;
    public Slider SVolume;

    public Toggle MToggle;
    public Toggle BToggle;
    public Toggle SToggle;

    void Start()
    {
        
        // Runs before the duplicate check, so even a copy about to be destroyed reads the saved
        // settings first.
        VolumeSetting();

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
        

        
    }

    void VolumeSetting()
    {
        MVolume.value = PlayerPrefs.GetFloat("MVolume");
        BVolume.value = PlayerPrefs.GetFloat("BVolume");
        SVolume.value = PlayerPrefs.GetFloat("SVolume");

        // A saved 1 switches the toggle on; 0 leaves it untouched rather than switching it off.
        if (PlayerPrefs.GetInt("MToggle") == 1)
        {
            MToggle.isOn = true;
        }
        if (PlayerPrefs.GetInt("BToggle") == 1)
        {
            BToggle.isOn = true;
        }
        if (PlayerPrefs.GetInt("SToggle") == 1)
        {
            SToggle.isOn = true;
        }
    }

    public void Option_Btn_Click() // 옵션 ON
    {
        optionPanel.SetActive(true);
    }

    public void Option_Back_Click() // 옵션 OFF
    {
        optionPanel.SetActive(false);
    }
}
