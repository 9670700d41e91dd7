/*
 * On start, fills the settings UI from current state. The toggles come from the persistent audio
 * manager, the slider from the mixer's volume parameter, plus fullscreen and a dropdown of screen
 * resolutions. The setters push changes back to the screen, mixer and audio manager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using TMPro;
using UnityEngine.UI;

public class SettingsMenu : MonoBehaviour
{
    public AudioMixer audioMixer;

    private GameObject audioManager;

    Resolution[] resolutions;

    public TMP_Dropdown resolutionDropdown;

    public Slider Volume;

    public Toggle SFX;

    public Toggle Music;

    public bool SFXon = true;

    public Toggle Fullscreen;

    public bool musicOn = true;

    private float audioVolume;

    // Start is called before the first frame update
    void Start()
    {
        audioManager = GameObject.Find("AudioManager");
        // Asks the audio manager to write its SFX and music states into SFXon and musicOn before the
        // toggles are set from them.
        audioManager.GetComponent<audioManger>().SFX();
        audioManager.GetComponent<audioManger>().Music();

        // Reads the exposed mixer parameter so the slider opens at the current value.
        audioMixer.GetFloat("volume", out audioVolume);
        Volume.value = audioVolume;

        SFX.isOn = SFXon;
        Music.isOn = musicOn;

        Fullscreen.isOn = Screen.fullScreen;

        resolutions = Screen.resolutions;

        resolutionDropdown.ClearOptions();

        List<string> options = new List<string>();

        int currentResolutionIndex = 0;
        for (int i = 0; i < resolutions.Length; i++)
        {
            string option = resolutions[i].width + "x" + resolutions[i].height;
            options.Add(option);

            // Only width and height are compared, so when several entries share a size the last
            // one is selected. With no match the dropdown stays at index 0.
            if(resolutions[i].width == Screen.currentResolution.width && resolutions[i].height == Screen.currentResolution.height)
            {
                currentResolutionIndex = i;
            }
        }

        resolutionDropdown.AddOptions(options);
        resolutionDropdown.value = currentResolutionIndex;
        resolutionDropdown.RefreshShownValue();
    }

    public void SetResolution(int resolutionIndex)
    {
        // Indexes match because options were added in the order of the resolutions array. The
        // current fullscreen mode is kept.
        Resolution resolution = resolutions[resolutionIndex];
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
    }

    public void SetVolume (float volume)
    {
        audioMixer.SetFloat("volume", volume);
    }

    public void SetFullscreen(bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;
    }

    public void setSoundEffects(bool soundEffectsOn)
    {
        // Looks the manager up again on every call rather than using the field set in Start.
        audioManager = GameObject.Find("AudioManager");
        audioManager.GetComponent<audioManger>().setSoundEffects(soundEffectsOn);
    }

    public void setMusic(bool musicOn)
    {
        audioManager = GameObject.Find("AudioManager");
        audioManager.GetComponent<audioManger>().setMusic(musicOn);
    }

    public void playHover()
    {
        FindObjectOfType<audioManger>().Play("Hover");
    }

    public void playClick()
    {
        FindObjectOfType<audioManger>().Play("Click");
    }
}
