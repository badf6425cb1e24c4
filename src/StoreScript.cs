using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class StoreScript : MonoBehaviour
{
    public Text coinText;
    public int avatarCount;
    public string avatarLocation;
    
    public Transform AvatarParent;
    public GameObject AvatarObject;

    public InputField AvatarName;
    public Image AvatarImage;

    public Text BackButtonText;
    public Color AvatarSelected;
    public Color AvatarNotSelected;
   


    void Start()
    {
        // "firstPlay" stays 0 until OnBackClick, so the first visit shows Done and resets the
        // avatar to 0.
        if(PlayerPrefs.GetInt("firstPlay")==0){
            BackButtonText.text = "Done";
            PlayerPrefs.SetInt("avatar",0);
   
        }else{
            BackButtonText.text = "Back";
        }

        ShowAll();
    }
    void ShowAll(){
        var avatarNumber = PlayerPrefs.GetInt("avatar");
        var savedName = PlayerPrefs.GetString("avatarName");

        // Avatars load from Resources as avatarLocation/0 up to avatarCount-1.
        for (int i = 0; i < avatarCount; i++)
        {
            var aSprite = Resources.Load<Sprite>(avatarLocation+"/"+i.ToString());
            var o = Instantiate(AvatarObject,AvatarParent);
            o.name = i.ToString();
            if(i==avatarNumber){
                o.GetComponent<Image>().color = AvatarSelected;
                AvatarImage.sprite = aSprite;
            }else{
                o.GetComponent<Image>().color = AvatarNotSelected;
                
            }
            o.transform.GetChild(0).GetComponent<Image>().sprite = aSprite;
            AvatarName.text = savedName;
            o.GetComponent<Button>().onClick.RemoveAllListeners();
            // Reads o.name rather than i: a for-loop variable is shared across iterations, so
            // every button would get avatarCount.
            o.GetComponent<Button>().onClick.AddListener(()=>{
                OnAnyAvatarClick(int.Parse(o.name));
            });
        }
      
      
    }
    private void RefreshAll(){
        var avatarNumber = PlayerPrefs.GetInt("avatar");

        for (int i = 0; i < avatarCount; i++)
        {
            // Assumes AvatarParent's children are exactly the avatars made by ShowAll, in the same
            // order.
            var o = AvatarParent.GetChild(i).gameObject;
            
            if(i==avatarNumber){
                o.GetComponent<Image>().color = AvatarSelected;
                AvatarImage.sprite = Resources.Load<Sprite>(avatarLocation+"/"+i.ToString());
            }else{
                o.GetComponent<Image>().color = AvatarNotSelected;
                
            }
        }
    }

    public void OnAnyAvatarClick(int i){
        Debug.Log(i.ToString());
        Manager.instance.PlayClickSound();
        PlayerPrefs.SetInt("avatar",i);
        AvatarImage.sprite = Resources.Load<Sprite>(avatarLocation+"/"+i.ToString());
        RefreshAll();
    }
    
    /// <summary>
    /// Saves the typed name and clears first-visit mode only when leaving this screen.
    /// </summary>
    public void OnBackClick(){
        PlayerPrefs.SetString("avatarName",AvatarName.text);
        PlayerPrefs.SetInt("firstPlay",1);
        Manager.instance.PlayClickSound();
        SceneManager.LoadScene("MainMenu");
    }
}
