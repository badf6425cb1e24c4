using UnityEngine;
using UnityEngine.UI;

public class CheckerScript : MonoBehaviour
{
    public GameObject currentObject;
    public string currentImageName;
    /// <summary>
    /// Only the latest trigger counts, so these fields hold whichever symbol entered last.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
       

        currentObject = collision.gameObject;
        // Assumes the entering object's second child has an Image with a sprite; its name becomes
        // this checker's symbol code.
        currentImageName = collision.transform.GetChild(1).GetComponent<Image>().sprite.name;
    }
}
