using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// winCode is symbol names joined in checker order; a trailing "a" acts as a wildcard for the
/// remaining reels.
/// </summary>
[System.Serializable]
public class winCombination{
    public string winCode;
    public int WinAmount;

}
public class GameplayScript : MonoBehaviour
{
    public static GameplayScript instance;
    public List<winCombination> winCombinations = new List<winCombination>();
    public List<ColumnScript> Columns = new List<ColumnScript>();
    public List<CheckerScript> checkers = new List<CheckerScript>();
    public List<GameObject> winCheckers= new List<GameObject>();
    public int s_imageCount;
    public float currentSpeed;
    public float MaxSpeed;
    public float acceleration;

    public float rollingTime;
    private float rollingTimer;

    private int currentMachineCost;
    private int currentMachineLineCount;
    public int betAmount;

    public Text betAmount_t;
    public Text LastWin_t;

    public Text BalanceText;
    private bool isSpinning;
    private bool isGoingUp;
    private int moveDoneCount;

    public AudioSource spinAudio;

    public Button SpinButton;
    public Button betoneButton;
    public Button betMaxbutton;
    public Button resetButton;
    public Button payTableButton;

    public GameObject Paytable;

    public GameObject WinPanel;
    public GameObject LosePanel;

    private void Awake()
    {
        instance=this;
    }
    void Start()
    {
        // Starting at 0 lets OnBetOneClick raise the bet to 1 and enable Spin.
        betAmount = 0;
        betAmount_t.text = "0";
        OnBetOneClick();
        currentMachineCost = Manager.instance.currentMachineCost;
        currentMachineLineCount = Manager.instance.currentLineCount;
        SetRandomColumn();
    }
    void Update()
    {
        if(isSpinning){
            // Speed changes by a fixed step per frame, not per second, so ramp length depends on
            // frame rate.
            if(currentSpeed<MaxSpeed&& isGoingUp){
                currentSpeed +=acceleration;
            }else if(isGoingUp && currentSpeed >= MaxSpeed){
                // Holds top speed for rollingTime seconds before slowing down.
                rollingTimer +=Time.deltaTime;
                if(rollingTimer>rollingTime){
                    isGoingUp = false;
                    rollingTimer=0;
                }
            }else if(!isGoingUp && currentSpeed >0){
                // Slows at twice the ramp-up rate.
                currentSpeed -=acceleration*2;
            }else if(!isGoingUp && currentSpeed <=0){
                isSpinning=false;
                // From here each column settles on its own and calls MoveDone when lined up.
                foreach (var c in Columns)
                {
                    c.move=false;
                    c.setUpMove=true;
                }
            }
        }
    }
    private void SetRandomColumn(){
        foreach (var c in Columns)
        {
          foreach (var o in c.Objects)
            {
                // Random.Range with ints excludes the max, so sprites Slot/0 to
                // Slot/(s_imageCount-1) are used.
                o.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("Slot/"+Random.Range(0,s_imageCount));
            }  
        }
    }
    public void OnSpinClick(){
        
        if(CoinPlateScript.instance.getBalance()<betAmount){
            return;
        }
        foreach(var c in winCheckers){
            c.GetComponent<Animator>().enabled=false;
            c.transform.GetChild(0).GetComponent<Image>().enabled = false;
        }
        // The bet is taken when the spin starts; any payout is added in StopSpinning.
        GiveCoins(-betAmount);
        isGoingUp=true;
        isSpinning=true;
        // Must reset so StopSpinning waits for every column of this spin.
        moveDoneCount = 0;
        spinAudio.Play();
        // Buttons stay off until StopSpinning, so the bet cannot change mid-spin.
        SetAllButtons(false);
        rollingTimer=0;
        foreach (var c in Columns)
        {
            foreach(var o in c.Objects){
                o.GetComponent<Animator>().enabled=false;
                o.GetComponent<Animator>().Play("Flash");
                o.GetChild(0).GetComponent<Image>().enabled = false;
            }  
        }
        foreach (var c in Columns)
        {
            c.move=true;
        }
    }
    /// <summary>
    /// Order follows the checkers list and must match the order winCodes are written in.
    /// </summary>
    private string GetWinString(){
        var s =string.Empty;
        foreach (var c in checkers)
        {
            s+=c.currentImageName;
        }
        return s;
    }
    /// <summary>
    /// Example with symbols 3,1,3: matches "313", "3aa" or "31a". If several entries match, the
    /// last one in the list wins. Needs at least two characters, or Substring throws.
    /// </summary>
    private int GetWinAmount(string winString){
        int s=0;
        foreach (var c in winCombinations)
        {
            if(c.winCode.Equals(winString)||
             c.winCode.Equals(winString.Substring(0,1)+"aa")||
             c.winCode.Equals(winString.Substring(0,2)+"a"))
            {
                s = c.WinAmount;
            }
        }
        return s;
    }
    IEnumerator StopSpinning(){
        // Results are read one second after the reels stop; checkers update from physics triggers,
        // so this gives them time to see the settled symbols.
        isSpinning =false;
        spinAudio.Stop();
        foreach (var c in Columns)
        {
            c.move =false;

        }
        yield return new WaitForSeconds(1);
        var winString = GetWinString();
        // Table amount times bet, e.g. 20 × 3 = 60; zero when nothing matches.
        var winAmount = GetWinAmount(winString)*betAmount;
        foreach (var c in checkers)
        {
            var o = c.currentObject;
            o.GetComponent<Animator>().enabled=true;
            o.GetComponent<Animator>().Play("Flash");

            o.transform.GetChild(0).GetComponent<Image>().enabled = true;
        }
        if(winAmount >0)
        {
            Manager.instance.PlayWinSound();
        }
        GiveCoins(winAmount);
        LastWin_t.text = winAmount.ToString();
        SetAllButtons(true);
    }

    public void GiveCoins(int amount){
        CoinPlateScript.instance.giveCoins(amount);
    }
    public void MoveDone(){
        moveDoneCount++;
        // Only the last column to report starts the payout.
        if(moveDoneCount ==Columns.Count){
            StartCoroutine(StopSpinning());
        }
    }
    public void OnShowPayTableClick(){
        Manager.instance.PlayClickSound();
        Paytable.SetActive(true);
    }
    public void OnHidePayTableClick(){
        Manager.instance.PlayClickSound();
        Paytable.SetActive(false);
    }
    /// <summary>
    /// Cycles 1, 2, 3, then back to 1.
    /// </summary>
    public void OnBetOneClick(){
            betAmount++;
            if(betAmount>3){
                betAmount=1;
            }
            betAmount_t.text = betAmount.ToString();
            SpinButton.interactable = true;

    }
    public void OnBetMaxClick(){
            betAmount=3;
            betAmount_t.text = "3";
            SpinButton.interactable = true;
    }
    private void SetAllButtons(bool value){
        payTableButton.interactable = value;
        betoneButton.interactable = value;
        betMaxbutton.interactable = value;
        resetButton.interactable = value;
        SpinButton.interactable = value;
    }
    public void OnMenuClick(){
        Manager.instance.PlayClickSound();
        SceneManager.LoadScene("MainMenu");
    }
}
