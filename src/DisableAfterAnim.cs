using UnityEngine;

public class DisableAfterAnim : MonoBehaviour
{
    /// <summary>
    /// Public so an animation event can call it when the clip ends.
    /// </summary>
    public void DisableObject(){
        gameObject.SetActive(false);
    }
}
