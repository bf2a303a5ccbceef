/*
 * Holds the live volume settings for the options sliders and mute toggles, applying them to the
 * "Master", "BGM" and "SFX" mixer parameters and keeping copies in fields. Start copies the value
 * fields, which LoadManager fills from PlayerPrefs, onto the sliders. The fields and mute flags
 * are written to PlayerPrefs only when the application quits.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class VolumManager : MonoBehaviour
{
    
    [SerializeField] private AudioMixer audioMixer;
    public Slider mainSlider;
    public Slider bgmSlider;
    public Slider sfxSlider;

    [HideInInspector]public float mainValue;
    [HideInInspector]public float bgmValue;
    [HideInInspector]public float sfxValue;

    public Toggle mainToggle;
    public Toggle bgmToggle;
    public Toggle sfxToggle;

    /// <summary>
    /// These default to 0. LoadManager switches on a toggle saved as muted, and its handler sets the
    /// check to 1, so quitting keeps the muted state.
    /// </summary>
    private int mainToggleCheck;
    private int bgmToggleCheck;
    private int sfxToggleCheck;

    public void volumControl()
    {
        // The slider's -40 floor is sent as -80 so that position silences the group.
        if (mainSlider.value == -40f) audioMixer.SetFloat("Master", -80);
        else audioMixer.SetFloat("Master", mainSlider.value);

        mainValue = mainSlider.value;
    }
    public void bgmControl()
    {
        // A muted group keeps its -80 setting; the slider value is still recorded so unmuting and
        // quitting use it.
        if (bgmToggle.isOn == false)
        {
            if (bgmSlider.value == -40f) audioMixer.SetFloat("BGM", -80);
            else audioMixer.SetFloat("BGM", bgmSlider.value);
        }
        bgmValue = bgmSlider.value;
    }
    public void sfxControl()
    {
        if (sfxToggle.isOn == false)
        {
            if (sfxSlider.value == -40f) audioMixer.SetFloat("SFX", -80);
            else audioMixer.SetFloat("SFX", sfxSlider.value);
        }
        sfxValue = sfxSlider.value;
    }

    public void VolumeToggle()
    {
        // AudioListener.volume is global, so this mutes or restores all sound at once.
        if (AudioListener.volume == 0)
        {
            AudioListener.volume = 1;
            mainToggleCheck = 0;
        }
        else
        {
            AudioListener.volume = 0;
            mainToggleCheck = 1;
        }
    }

    public void BgmToggle()
    {
        if (bgmToggle.isOn == true)
        {
            audioMixer.SetFloat("BGM", -80f);
            bgmToggleCheck = 1;
        }
        if (bgmToggle.isOn == false)
        {
            // Unmuting goes through bgmControl, which reapplies the current slider value now that
            // the toggle is off.
            bgmControl();
            bgmToggleCheck = 0;
        }
    }
    public void SfxToggle()
    {
        if (sfxToggle.isOn == true)
        {
            audioMixer.SetFloat("SFX", -80f);
            sfxToggleCheck = 1;
        }
        else
        {
            sfxControl();
            sfxToggleCheck = 0;
        }
    }

    void Start()
    {
        mainSlider.value = mainValue;
        bgmSlider.value = bgmValue;
        sfxSlider.value = sfxValue;
    }

    void Update()
    {
        
    }
    void OnApplicationQuit()
    {
        // Saves under the same keys LoadManager reads at the next launch.
        PlayerPrefs.SetFloat("MVolume", mainValue);
        PlayerPrefs.SetFloat("BVolume", bgmValue);
        PlayerPrefs.SetFloat("SVolume", sfxValue);

        PlayerPrefs.SetInt("MToggle", mainToggleCheck);
        PlayerPrefs.SetInt("BToggle", bgmToggleCheck);
        PlayerPrefs.SetInt("SToggle", sfxToggleCheck);
    }
}
