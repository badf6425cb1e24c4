using System.Collections.Generic;
using UnityEngine;

public class ColumnScript : MonoBehaviour
{
    public List<Transform> Objects =new List<Transform>();
    public bool move;
    public bool setUpMove;
    public Vector3 lowPosition;
    public Vector3 HighPosition;
    public Vector3 midPosition;
    public Transform lastObject;
    private float gap;
    /// <summary>
    /// Needs at least five children ordered top to bottom; only the first five take part.
    /// </summary>
    private void Start() {
        for (int i = 0; i < 5; i++)
        {
            Objects.Add(transform.GetChild(i));
        }
        lastObject = Objects[0];
        // Spacing between neighbouring symbols, positive while child 0 sits above child 1.
        gap = Objects[0].localPosition.y - Objects[1].localPosition.y;
        lowPosition = Objects[4].localPosition-new Vector3(0,gap/2f,0);
        HighPosition = Objects[0].localPosition;
        midPosition = Objects[2].localPosition;


    }
    private void Update()
    {
        if(move){
            foreach (var o in Objects)
            {
                o.Translate(Vector2.down*Time.deltaTime*GameplayScript.instance.currentSpeed);
            }
        }
        else if(setUpMove){
            foreach (var o in Objects)
            {
                o.Translate(Vector2.down*Time.deltaTime*1);
            }
            // Settling runs at 1 unit/s until a symbol is within 2.01 of the middle row, then
            // reports to GameplayScript once.
            var moveTo = Objects.Find((Transform x)=>Mathf.Abs(x.localPosition.y-midPosition.y)<2.01f);
            if(moveTo!=null){
                setUpMove=false;
                GameplayScript.instance.MoveDone();

            }
        }
        // A symbol more than 5 below the low mark wraps to one gap above the previously wrapped
        // one. lastObject tracks the strip's top, so the reel loops endlessly.
        var lowObject = Objects.Find((Transform x)=>x.localPosition.y<=lowPosition.y-5f);
        if(lowObject!=null){
            lowObject.GetComponent<RectTransform>().localPosition = lastObject.localPosition+new Vector3(0,gap,0);
            lastObject = lowObject;
        }
    }
    public void SetUp(){

    }
}
