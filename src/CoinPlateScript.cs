using UnityEngine;
using UnityEngine.UI;
public class CoinPlateScript : MonoBehaviour
{
    /// <summary>
    /// Last Awake wins; only one coin plate is expected per scene.
    /// </summary>
    public static CoinPlateScript instance;
    public Text CoinText;
    public int balance;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        updateCoinText();
    }

    /// <summary>
    /// Writes the saved total at once; the on-screen number catches up in Update. Zero or negative
    /// amounts play no chip sound.
    /// </summary>
    public void giveCoins(int amount){
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + amount);
        if(amount>0){
            Manager.instance.PlayChipCollectedSound();
        }
        updateCoinText();
    }
    public void updateCoinText(){
        balance = PlayerPrefs.GetInt("coins");
    }
    public int getBalance(){
        return PlayerPrefs.GetInt("coins");
    }
    private void Update()
    {
        // Rises 10% of the gap per frame, at least 1: 0 toward 100 shows 10, 19, 27... Drops jump
        // straight down.
        if(balance>int.Parse(CoinText.text)){
            int current = int.Parse(CoinText.text);
            current+=(int)Mathf.Max(1,(balance-current)*0.1f);
            CoinText.text =current.ToString();
        }else if(balance!=int.Parse(CoinText.text)){
            CoinText.text = balance.ToString();
        }
    }
}
