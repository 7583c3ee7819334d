/*
 * Spawns garbage prefabs at two sites on repeating timers whose pace depends on a step level, and
 * sends gauge changes for the chosen step. changeSteps only records the step and ordering time and
 * raises changePending. Update then cancels all timers, starts the step's timers and applies
 * reflectValues once. Each step also schedules Cancel, which stops spawning 100 seconds after the
 * step starts.
 */
using UnityEngine;

public class garbageCreator : MonoBehaviour
{
    /// <summary>
    /// Index 0 is used until stepThree runs, then index 1, so the array needs two entries.
    /// </summary>
    public GameObject[] garbagePrefabs;
    Vector3 spawnPos1, spawnPos2;
    public GameObject garbageSite1, garbageSite2;
    GameObject canvasAttached;
    float time = 0;
    float timeElasped = 0;
    float requiredTime;
    /// <summary>
    /// Set only by stepThree and never cleared here, so later steps keep spawning index 1.
    /// </summary>
    bool changeGarbage;
    int steps;
    bool changePending;
    // Start is called before the first frame update
    void Start()
    {

        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
        changePending = false;
        changeGarbage = false;
        steps = 0;
        requiredTime = 0;
        // steps was just set to 0, so Start always takes the stepZero branch.
        if(steps == 1){
            stepOne();
        }else if(steps == 2){
            stepTwo();
        }else if(steps == 3){
            stepThree();
        }else{
            stepZero();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A step change is taken up on the next frame: the old step's timers stop, and the new
        // timers and the gauge changes apply once.
        if(changePending){
            // This also drops the pending Cancel, so the new step gets a full 100 seconds of its
            // own.
            CancelInvoke();
            if(steps == 1){
                stepOne();
            }else if(steps == 2){
                stepTwo();
            }else if(steps == 3){
                stepThree();
            }else{
                stepZero();
            }
            reflectValues();
            changePending = false;
        }
    }

    void householdGarbage(){
        spawnPos1 = garbageSite1.transform.position;
        GameObject garbagePrefab;
        if(changeGarbage){
            garbagePrefab = garbagePrefabs[1];
        }else{
            garbagePrefab = garbagePrefabs[0];
        }
        Instantiate(garbagePrefab, spawnPos1, Quaternion.identity);
    }
    void businessGarbage(){
        GameObject garbagePrefab;
        if(changeGarbage){
            garbagePrefab = garbagePrefabs[1];
        }else{
            garbagePrefab = garbagePrefabs[0];
        }
        spawnPos2 = garbageSite2.transform.position;
        Instantiate(garbagePrefab, spawnPos2, Quaternion.identity);
    }

    public void stepZero(){
        // Update cancels the earlier step's timers before a new step adds its own.
        InvokeRepeating("householdGarbage", 1f, 2f);
        // Example: the first spawns come at 1 s, then household every 2 s and business every 4 s;
        // by the Cancel at 100 s that makes 50 household and 25 business spawns.
        InvokeRepeating("businessGarbage", 1f, 4f);
        // Cancel clears this step's timers 100 seconds after it began.
        Invoke("Cancel", 100f);
    }

    public void stepOne(){
        // Slower than step 0: household every 3 s and business every 5 s.
        InvokeRepeating("householdGarbage", 1f, 3f);
        InvokeRepeating("businessGarbage", 1f, 5f);
        Invoke("Cancel", 100f);
    }

    public void stepTwo(){
        InvokeRepeating("householdGarbage", 1f, 5f);
        InvokeRepeating("businessGarbage", 1f, 7f);
        Invoke("Cancel", 100f);
    }

    public void stepThree(){
        // Steps 2 and 3 share one pace; step 3 differs only by switching the prefab.
        changeGarbage = true;
        InvokeRepeating("householdGarbage", 1f, 5f);
        InvokeRepeating("businessGarbage", 1f, 7f);
        Invoke("Cancel", 100f);
    }

    void Cancel(){
        CancelInvoke();
    }

    public void changeSteps(int step, float orderingTime){
        steps = step;
        requiredTime = orderingTime;
        changePending = true;
    }
    
    public void changeSteos(int step){return;}

    /// <summary>
    /// Called from Update once per applied step, so it runs a frame after changeSteps; step 0
    /// passes nothing.
    /// </summary>
    public void reflectValues(){
        if(steps == 1){
            float iWL = 0f;
            float iCL = 0f;
            // Exact float match: for example, 7 passes 5 and 5, and any other ordering time passes
            // 0 and 0.
            if(requiredTime == 10f){
                iCL = 4f;
                iWL = 4f;
            }else if(requiredTime == 7f){
                iCL = 5f;
                iWL = 5f;
            }else if(requiredTime == 4f){
                iCL = 10f;
                iWL = 10f;
            }
            canvasAttached.GetComponent<pubGageController>().addsubICL(iCL);   
            canvasAttached.GetComponent<pubGageController>().addsubIWL(iWL);                     
        } 
        if(steps == 2){
            canvasAttached.GetComponent<pubGageController>().addsubECL(5f);   
            canvasAttached.GetComponent<pubGageController>().addsubEWL(5f);      
            canvasAttached.GetComponent<pubGageController>().addsubEA(5f);                
        }
        if(steps == 3){
            canvasAttached.GetComponent<pubGageController>().addsubECL(5f);     
            canvasAttached.GetComponent<pubGageController>().addsubEA(5f);              
        }
    }
}
