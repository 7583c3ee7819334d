/*
 * Shows the food on a table only while some collider stays in its trigger, and picks which table
 * ware to show by condition level. OnTriggerStay sets anyoneThere and shows the food and wares on
 * each physics step. OnTriggerExit clears the flag, and Update hides the food on any frame where
 * it is clear. switchWaresCondition stores the level and sends gauge changes to the canvas's
 * second child at once.
 */
using UnityEngine;

public class foodsController : MonoBehaviour
{
    GameObject food;
    GameObject geneWares, plaWares;
    int waresCondition;
    bool anyoneThere;

    float time = 0;
    float lastStayTime = 0;
    
    GameObject canvasAttached;
    // Start is called before the first frame update
    void Start()
    {
        time = 0;
        lastStayTime = 0;
        waresCondition = 0;
        anyoneThere = false;
        food = transform.GetChild(0).gameObject;
        // Mind the order: child 2 is geneWares and child 1 is plaWares.
        geneWares = transform.GetChild(2).gameObject;
        plaWares = transform.GetChild(1).gameObject;
        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if(!anyoneThere){
            food.SetActive(false);
        }
    }

    /// <summary>
    /// Runs on every physics step that a collider stays inside, so the wares follow a level change
    /// without waiting for a new arrival.
    /// </summary>
    void OnTriggerStay(Collider other){
        lastStayTime = time;
        anyoneThere = true;
        food.SetActive(true);
        
        SetTableWares();
    }

    void OnTriggerExit(Collider other){
        // Cleared on any exit, even if another collider is still inside; the next stay step sets
        // it again.
        anyoneThere = false;
    }
    void SetTableWares(){
        // Levels 0 and 1 each show their own ware and hide the other.
        if(waresCondition == 0){
            geneWares.SetActive(false);
            plaWares.SetActive(true);
        }
        if(waresCondition == 1){
            plaWares.SetActive(false);
            geneWares.SetActive(true);
        }
    }

    public void switchWaresCondition(int num){
        waresCondition = num;
        reflectValues();
    }

    public void reflectValues(){
        if(waresCondition == 1){
            canvasAttached.GetComponent<pubGageController>().addsubICL(0.1f);   
            canvasAttached.GetComponent<pubGageController>().addsubIWL(0.1f);        
        }
    }
}
