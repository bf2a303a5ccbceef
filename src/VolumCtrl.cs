/*
 * Slider and toggle handlers that push volume straight to the "Master", "BGM" and "SFX" mixer
 * parameters and save each change to PlayerPrefs immediately. A slider at its -40 floor is sent as
 * -80 so that position means silence.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class VolumCtrl : MonoBehaviour
{
    public AudioMixer audioMixer;
    public Slider audioSlider;
    public Toggle toggle;

    // Start is called before the first frame update
    void Start()
    {
        audioSlider = GetComponent<Slider>();
    }

    public void AudioControl()
    {
        if (audioSlider.value == -40f) audioMixer.SetFloat("Master", -80);
        else audioMixer.SetFloat("Master", audioSlider.value);
        PlayerPrefs.SetFloat("MVolume", audioSlider.value);
    }
    public void BgmConTrol()
    {
        // While the mute toggle is on, the mixer stays at -80 and only the saved value changes.
        if (toggle.isOn == false)
        {
            if (audioSlider.value == -40f) audioMixer.SetFloat("BGM", -80);
            else audioMixer.SetFloat("BGM", audioSlider.value);
        }
        PlayerPrefs.SetFloat("BVolume", audioSlider.value);
    }
    public void SfxConTrol()
    {
        if (toggle.isOn == false)
        {
            if (audioSlider.value == -40f) audioMixer.SetFloat("SFX", -80);
            else audioMixer.SetFloat("SFX", audioSlider.value);
        }
        PlayerPrefs.SetFloat("SVolume", audioSlider.value);
    }

    public void VolumeToggle()
    {
        // Flips the global listener volume between 0 and 1 and records 1 for muted, 0 for audible
        // under "MToggle".
        if (AudioListener.volume == 0)
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("MToggle", 0);
        }
        else
        {
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("MToggle", 1);
        }
    }

    public void BgmToggle()
    {
        float volumeCheck = audioSlider.value;
        // Muting saves 1; unmuting restores the mixer to the current slider value and saves 0.
        if (toggle.isOn == true)
        {
            audioMixer.SetFloat("BGM", -80f);
            PlayerPrefs.SetInt("BToggle", 1);
        }
        if (toggle.isOn == false)
        {
            audioMixer.SetFloat("BGM", volumeCheck);
            PlayerPrefs.SetInt("BToggle", 0);
        }
    }
    public void SfxToggle()
    {
        float volumeCheck = audioSlider.value;
        if (toggle.isOn == true)
        {
            audioMixer.SetFloat("SFX", -80f);
            PlayerPrefs.SetInt("SToggle", 1);
        }
        else
        {
            audioMixer.SetFloat("SFX", volumeCheck);
            PlayerPrefs.SetInt("SToggle", 0);
        }
    }
}
