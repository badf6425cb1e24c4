using UnityEngine;

/// <summary>
/// Plain component whose only job is to hide its own object.
/// </summary>
public class AdPanel : MonoBehaviour
{
    /// <summary>
    /// Public so an animation event or a UI event can call it by name.
    /// </summary>
    public void AfterAdPanelOut(){
        gameObject.SetActive(false);
    }
}
