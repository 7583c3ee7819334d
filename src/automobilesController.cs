/*
 * Switches which car groups are visible and pushes matching gauge changes to the pubGageController
 * on the canvas's second child. Start reads four child groups by index, plus the first child of
 * each eco group. switchCondition stores the level and ordering time and applies the gauges at
 * once. It also raises changePending, so Update calls pullOverCars on the next frame, which sets
 * visibility and lowers the flag.
 */
using UnityEngine;

public class automobilesController : MonoBehaviour
{
    /// <summary>
    /// Children 0 and 1, then 2 and 3, of this object, plus the first child of each eco group; the
    /// child order in the scene must match.
    /// </summary>
    GameObject geneCars1, ecoCars1, blues1;
    GameObject geneCars2, ecoCars2, blues2;
    float requiredTime;
    /// <summary>
    /// Starts at 0; pullOverCars and reflectValues act only on 1, 2 or 3, so 0 or any other value
    /// changes nothing.
    /// </summary>
    int carsCondition = 0;
    GameObject canvasAttached;
    bool changePending = false;
    // Start is called before the first frame update
    void Start()
    {
        changePending = false;
        carsCondition = 0;
        requiredTime = 0;
        geneCars1 = transform.GetChild(0).gameObject;
        ecoCars1 = transform.GetChild(1).gameObject;
        blues1 = ecoCars1.transform.GetChild(0).gameObject;

        geneCars2 = transform.GetChild(2).gameObject;
        ecoCars2 = transform.GetChild(3).gameObject;
        blues2 = ecoCars2.transform.GetChild(0).gameObject;

        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        // changePending makes the visibility change run on the next frame only, not every frame.
        if(changePending)
            pullOverCars();
    }
    void pullOverCars(){
        // Level 1 only turns on the general cars and leaves the eco groups as they were; level 2
        // turns on both.
        if(carsCondition == 1){
            geneCars1.SetActive(true);
            geneCars2.SetActive(true);
        }
        if(carsCondition == 2){
            geneCars1.SetActive(true);
            ecoCars1.SetActive(true);

            geneCars2.SetActive(true);
            ecoCars2.SetActive(true);
        }
        // Level 3 switches to eco cars only and hides the first child of each eco group.
        if(carsCondition == 3){
            geneCars1.SetActive(false);
            geneCars2.SetActive(false);
            ecoCars1.SetActive(true);
            ecoCars2.SetActive(true);
            blues1.SetActive(false);
            blues2.SetActive(false);
        }
        // Lowered after every call, whatever the level, so Update stops calling until the next
        // switch.
        changePending = false;
    }

    public void switchCondition(int num, float orderingTime){
        carsCondition = num;
        requiredTime = orderingTime;
        changePending = true;
        reflectValues();
    }

    public void switchCondition(int num){return;}

    public void reflectValues(){
        if(carsCondition == 1){
            float easeCostChange = 0f;
            float easeWasteChange = 0f;
            float easeAfterwardsChange = 0f;
            // Exact float match on ordering time: for example, 15 passes 12, 6 and 6. Any other
            // value passes 0 for all three.
            if(requiredTime == 20f){
                easeCostChange = 10f;
                easeWasteChange = 4f;
                easeAfterwardsChange = 4f;

            }else if(requiredTime == 15f){
                easeCostChange = 12f;
                easeWasteChange = 6f;
                easeAfterwardsChange = 6f;
                
            }else if(requiredTime == 10f){
                easeCostChange = 15f;
                easeWasteChange = 8f;
                easeAfterwardsChange = 8f;
            }
            canvasAttached.GetComponent<pubGageController>().addsubECL(easeCostChange);
            canvasAttached.GetComponent<pubGageController>().addsubEWL(easeWasteChange);
            canvasAttached.GetComponent<pubGageController>().addsubEA(easeAfterwardsChange);
        }
        if(carsCondition == 2){
            canvasAttached.GetComponent<pubGageController>().addsubIWL(5f); 
            canvasAttached.GetComponent<pubGageController>().addsubEWL(5f); 
        }
        if(carsCondition == 3){
            canvasAttached.GetComponent<pubGageController>().addsubICL(10f);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(5f); 
            canvasAttached.GetComponent<pubGageController>().addsubIA(10f);
        }
    }
}
