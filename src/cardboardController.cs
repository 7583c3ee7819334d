/*
 * Changes the cardboard and signboard children, and the gauges on the canvas's second child, by
 * condition level. switchCardboardCondition applies the gauge changes at once and raises
 * changePending. Update then calls putOnCardboard on the next frame, which sets visibility and
 * lowers the flag.
 */
using UnityEngine;

public class cardboardController : MonoBehaviour
{
    GameObject cardboard;
    GameObject cardboard2;
    GameObject canvasAttached;
    GameObject signboard;
    int cardboardCondition;
    bool changePending = false;
    // Start is called before the first frame update
    void Start()
    {
        changePending = false;
        cardboardCondition = 0;
        // Children 0, 1 and 2 by index; the scene's child order must match.
        cardboard = transform.GetChild(0).gameObject;
        cardboard2 = transform.GetChild(1).gameObject;
        signboard = transform.GetChild(2).gameObject;
        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if(changePending)
            putOnCardboard();
    }

    void putOnCardboard(){
        // Each level touches only its own object: level 3 shows the signboard but leaves the
        // cardboard as level 2 or the scene left it.
        if(cardboardCondition == 2){
            cardboard.SetActive(false);
        }
        if(cardboardCondition == 3){
            signboard.SetActive(true);
        }
        changePending = false;
    }
    public void switchCardboardCondition(int num){
        cardboardCondition = num;
        changePending = true;
        reflectValues();
    }

    public void reflectValues(){
        // Levels other than 2 and 3 pass no changes; calling again with the same level adds the
        // changes again.
        if(cardboardCondition == 2){
            canvasAttached.GetComponent<pubGageController>().addsubEWL(5f); 
            canvasAttached.GetComponent<pubGageController>().addsubEA(-5f);        
        }
        if(cardboardCondition == 3){
            canvasAttached.GetComponent<pubGageController>().addsubICL(5f);  
            canvasAttached.GetComponent<pubGageController>().addsubIWL(5f);     
            canvasAttached.GetComponent<pubGageController>().addsubIA(5f); 
            canvasAttached.GetComponent<pubGageController>().addsubEWL(5f);      
        }
    }
}
