using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Persists across scenes and holds audio, settings and the chosen stake.
/// </summary>
public class Manager : MonoBehaviour
{
    public static Manager instance;
    public AudioSource sfxAud;
    public AudioSource musicAud;
    public AudioClip clickSound;
    public AudioClip chipCollectedSound;
    public AudioClip winSound;
    public AudioClip loseSound;
    public AudioClip chipSound;
    public AudioClip cardSound;
    public AudioClip increaseBonusSound;
    public bool reset;
    public bool dontgo;
    private string tempScene;
    public int currentMachineCost;
    public int currentLineCount;
    void Awake()
    {
        Application.targetFrameRate = 60;
        // A copy arriving with a reloaded scene is destroyed, leaving the first instance.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
    void Start()
    {
        // Wipes all saved data before the first-play defaults below are seeded again.
        if(reset){
            PlayerPrefs.DeleteAll();
        }
        PlayBackGroundMusic();
        // Seeds defaults once. Keys are case-sensitive, so this "firstplay" is separate from
        // StoreScript's "firstPlay".
        if (!PlayerPrefs.HasKey("firstplay" ) )
        {

            PlayerPrefs.SetInt("coins",100);
            PlayerPrefs.SetInt("firstplay",1);
            PlayerPrefs.SetFloat("musicVolume",0.3f);
            PlayerPrefs.SetFloat("sfxVolume",1f);
            PlayerPrefs.SetFloat("ambientVolume",0.6f);
            PlayerPrefs.SetInt("b0",0);
            PlayerPrefs.SetInt("b1",0);
            PlayerPrefs.SetInt("b2",0);
            PlayerPrefs.SetInt("b3",0);


        }
        // Unless dontgo is set, setup always ends by jumping to MainMenu.
        if(!dontgo){
            SceneManager.LoadScene("MainMenu");
        }
        musicAud.volume = PlayerPrefs.GetFloat("musicVolume");
        sfxAud.volume = PlayerPrefs.GetFloat("sfxVolume");
    }
   
 
    public void PlayClickSound() {
        // 0 means on, and a missing key reads as 0, so sounds are on by default. The same rule
        // holds in every Play method here.
        if (PlayerPrefs.GetInt("sfx") == 0) {

            sfxAud.PlayOneShot(clickSound);
        }
    }
    public void PlayIncreaseBonus() {
        if (PlayerPrefs.GetInt("sfx") == 0) {

            sfxAud.PlayOneShot(increaseBonusSound);
        }
    }
    public void PlayChipSound() {
        if (PlayerPrefs.GetInt("sfx") == 0) {

            sfxAud.PlayOneShot(chipSound);
        }
    }
    public void PlayCardSound() {
        if (PlayerPrefs.GetInt("sfx") == 0) {

            sfxAud.PlayOneShot(cardSound);
        }
    }
    public void PlayWinSound() {
        if (PlayerPrefs.GetInt("sfx") == 0) {

            sfxAud.PlayOneShot(winSound);
        }
    }
    public void PlayLoseSound() {
        if (PlayerPrefs.GetInt("sfx") == 0) {

            sfxAud.PlayOneShot(loseSound);
        }
    }
    public void PlayChipCollectedSound() {
        if (PlayerPrefs.GetInt("sfx") == 0) {

            sfxAud.PlayOneShot(chipCollectedSound);
        }
    }
    public void PlayBackGroundMusic() {
        // The isPlaying check keeps the track from restarting each time a scene calls this.
        if (PlayerPrefs.GetInt("music") == 0 && !musicAud.isPlaying) {

            musicAud.Play();
        }
    }
    public void StopBackgroundMusic() {
        musicAud.Stop();
    }
    /// <summary>
    /// Shows Loading for one second, then the target. The Invoke runs on this persistent object, so
    /// it survives the first scene change.
    /// </summary>
    public void OpenWithLoading(string sceneName){
        SceneManager.LoadScene("Loading");
        tempScene = sceneName;
        Invoke("LoadTempScene",1);

    }
    private void LoadTempScene(){
        SceneManager.LoadScene(tempScene);
    }
}
