using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour
{
    public Text CoinPlateText;
    public Text EarnText;
    public int repeatTime;
    public Button earnButton;
    public GameObject earnObject;
    /// <summary>
    /// Reads the saved total directly; the coin plate is not used for this text.
    /// </summary>
    private void Start() {
        CoinPlateText.text = PlayerPrefs.GetInt("coins").ToString();
        Manager.instance.PlayBackGroundMusic();
        CheckForEarn();
    }
    public void OnPlayClick(){
        Manager.instance.PlayClickSound();
        Manager.instance.OpenWithLoading("Gameplay");
    }
    public void OnSettingClick(){
        Manager.instance.PlayClickSound();
        SceneManager.LoadScene("Settings");
    }
    public void OnStoreClick(){
        Manager.instance.PlayClickSound();
        SceneManager.LoadScene("Store");
    }
    public void OnEarnCoinsClick(){
        Manager.instance.PlayClickSound();
        GiveCoins(100); 
        PlayerPrefs.SetString("earnTime",System.DateTime.Now.ToString());
        CheckForEarn();
    }
    /// <summary>
    /// CoinPlateScript.instance must exist in this scene, or the last line throws.
    /// </summary>
    public void GiveCoins(int amount){
        Manager.instance.PlayClickSound();
        Manager.instance.PlayWinSound();
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + amount);
        CoinPlateText.text = PlayerPrefs.GetInt("coins").ToString();
        CoinPlateScript.instance.updateCoinText();
    }
    public void ShowRewardedAd(){
        Advertisement.Show("rewardedVideo", new ShowOptions{resultCallback = result => {
            if(result == ShowResult.Finished){
                OnEarnCoinsClick();
            }
        }});
    }
    public void OnExitClick(){
        Application.Quit();
    }
    /// <summary>
    /// Counts down repeatTime seconds from the stored earnTime. Example: 3725 left shows 01:02:05.
    /// </summary>
    private void CheckForEarn(){
        System.DateTime earnTime;
        // DateTime ToString and TryParse both use the current culture, so the stored string is
        // only read back under the same culture.
        if(System.DateTime.TryParse(PlayerPrefs.GetString("earnTime"),out earnTime)){
            int seconds = (int)(System.DateTime.Now-earnTime).TotalSeconds;
            if(seconds>=repeatTime){
                earnButton.interactable = true;
                earnObject.SetActive(false);
            }else{
                seconds = repeatTime - seconds;
                earnButton.interactable = false;
                earnObject.SetActive(true);
                var second = seconds % 60;
                var minutes = seconds / 60;
                var minute = minutes % 60;
                var hours = minutes /60;
                var secondString = (second>9) ?second.ToString():"0"+second.ToString();
                var minuteString = (minute>9) ?minute.ToString():"0"+minute.ToString();
                var hourString = (hours>9) ?hours.ToString():"0"+hours.ToString();
                EarnText.text = "Available in "+hourString + ":" +minuteString+":"+secondString;
                // Re-checks every second while waiting; once available it stops rescheduling.
                // Invoke finds the method by name.
                Invoke("CheckForEarn",1);
            }
        }else{
            // With no stored time, it stamps now, so the first wait starts from this first check.
            PlayerPrefs.SetString("earnTime",System.DateTime.Now.ToString());
        }
        
    }
}
