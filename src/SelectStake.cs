using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SelectStake : MonoBehaviour
{
    public Text coinText;
    private void Start() {
        Manager.instance.PlayBackGroundMusic();

        coinText.text = PlayerPrefs.GetInt("coins").ToString();
    }
    public void OnAnyStakesClick(int stakeid){
        Manager.instance.PlayClickSound();
        // Ids 0, 1 and 2 give 50, 100 and 500; any other id gives 1000.
        Manager.instance.currentMachineCost = (stakeid ==0 )?50:(stakeid==1)?100:(stakeid==2)?500:1000;
        // Only stake 0 gets 5 lines; every other id gets 10.
        Manager.instance.currentLineCount = (stakeid ==0) ?5:10;
        Manager.instance.OpenWithLoading("Gameplay");
    }

    public void OnBackButtonClick(){
        Manager.instance.PlayClickSound();
        SceneManager.LoadScene("MainMenu");
    }
}
