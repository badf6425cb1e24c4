using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SetttingsScript : MonoBehaviour
{
    public Toggle sfx;
    public Toggle music;
    public Text coinText;
    public Slider MusicSlider;
    public Slider SFXSlider;
    /// <summary>
    /// Setting toggle and slider values here fires their change events if wired, rewriting the same
    /// prefs.
    /// </summary>
    private void Start() {
        if(coinText!=null){
            coinText.text = PlayerPrefs.GetInt("coins").ToString();
        }
        UpdateToggleStatus();
        UpdateSliderStatus();
    }
    /// <summary>
    /// Stored 0 means on, so isOn is the inverse of the saved int.
    /// </summary>
    void UpdateToggleStatus(){
        if (PlayerPrefs.GetInt("sfx") == 0)
        {
            sfx.isOn = true;

        }
        else
        {
            sfx.isOn = false;

        }

        if (PlayerPrefs.GetInt("music") == 0)
        {
            music.isOn = true;
        }
        else
        {
            music.isOn = false;
        }
    }
    void UpdateSliderStatus(){
        MusicSlider.value = PlayerPrefs.GetFloat("musicVolume");
        SFXSlider.value = PlayerPrefs.GetFloat("sfxVolume");
    }

    /// <summary>
    /// Saved and applied at once; Manager also reloads it on start.
    /// </summary>
    public void OnMusicSliderChange(){
        PlayerPrefs.SetFloat("musicVolume",MusicSlider.value);
        Manager.instance.musicAud.volume = MusicSlider.value;
    }
    public void OnSFXSliderChange(){
        PlayerPrefs.SetFloat("sfxVolume",SFXSlider.value);
        Manager.instance.sfxAud.volume = SFXSlider.value;
    }
    /// <summary>
    /// Only the pref changes; each Play method reads it on every call.
    /// </summary>
    public void OnSfxToggleSet(bool t)
    {
        if (t)
        {
            PlayerPrefs.SetInt("sfx", 0);
        }
        else
        {
            PlayerPrefs.SetInt("sfx", 1);
        }
    }
    /// <summary>
    /// Music starts or stops right away, unlike the sfx toggle.
    /// </summary>
    public void OnMusicToggleSet(bool t)
    {
        if (t)
        {
            
            PlayerPrefs.SetInt("music", 0);
            Manager.instance.PlayBackGroundMusic();
        }
        else
        {
        
            PlayerPrefs.SetInt("music", 1);
            Manager.instance.StopBackgroundMusic();
        }
    }

    public void OnBackClick(){
        Manager.instance.PlayClickSound();
        SceneManager.LoadScene("MainMenu");
    }
    
}
