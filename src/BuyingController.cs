/*
 * Drives one shopper that walks by NavMesh to the object tagged "con", waits 10 seconds after it
 * first touches it, then may show one of two bags and walks to the object tagged "home". Update
 * adds up time, the first contact with "con" stamps arrivalTime, and once limits the bag choice to
 * a single call. switchCondition stores a condition level and an ordering time and at once pushes
 * gauge changes to the pubGageController on the canvas's second child. The same level later
 * decides the bag odds when the wait ends.
 */
using UnityEngine;
using UnityEngine.AI;

public class BuyingController : MonoBehaviour
{   
    /// <summary>
    /// Current walk goal: Start and a touch of "home" set it to the "con" object, and renewOnHand
    /// sets it to "home".
    /// </summary>
    GameObject target;
    GameObject canvasAttached;
    NavMeshAgent agent;
    Animator animator;
    /// <summary>
    /// Seconds since Start, added up from Time.deltaTime; arrivalTime and diff are measured against
    /// it.
    /// </summary>
    float time = 0;
    float arrivalTime = 0;
    float diff = 0;
    /// <summary>
    /// Ordering time from switchCondition; reflectValues matches it exactly against 14, 10 and 7.
    /// </summary>
    float requiredTime;
    bool firstArrival = true;
    /// <summary>
    /// Lets renewOnHand run only once per shopper, even after the shopper walks back to "con".
    /// </summary>
    bool once = true;
    /// <summary>
    /// Stays 0 until switchCondition changes it; reflectValues reads it at once, and renewOnHand
    /// reads it later, when the wait ends.
    /// </summary>
    int conditionLevel = 0;
    [SerializeField] GameObject plaBag;
    [SerializeField] GameObject myBag;
    void Start()
    {
        firstArrival = true;
        once = true;
        time = 0;
        arrivalTime = 0;
        requiredTime = 0;
        conditionLevel = 0;

        target = GameObject.FindGameObjectWithTag("con");
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();
        animator.SetInteger("arms", 1);
        animator.SetInteger("legs", 1);
        // Gauge target is the second child of the object tagged "canvas"; every reflectValues call
        // looks up pubGageController on it.
        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
        agent.destination = target.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        // arrivalTime stays 0 until the first touch of "con", so the 10 second wait only starts
        // counting from arrival.
        if(arrivalTime != 0){
            diff = time - arrivalTime;    
            // Example: a first touch at time 3.2 gives arrivalTime 3.2, so the bag is chosen on
            // the first frame after 13.2.
            if(diff > 10 && once){
                renewOnHand();
                once = false;
            }
        }

    }

    private void OnCollisionEnter(Collision collision) {
        if(collision.gameObject.tag == "con"){
            // firstArrival records only the first arrival; later touches of "con" do not restart
            // the wait.
            if(firstArrival){
                arrivalTime = time;
                firstArrival = false;
            }       
        }    
        // Reaching "home" sends the shopper back to "con"; once is already false, so no second bag
        // is chosen.
        if(collision.gameObject.tag == "home"){
            target = GameObject.FindGameObjectWithTag("con");
            agent.destination = target.transform.position;
        }
    }

    void renewOnHand(){
        // Random.Range with int bounds gives 0 to 9, ten equally likely draws.
        int renew = Random.Range(0, 10);
        if(conditionLevel == 0){
            if(renew > 1 || renew > 4){
                if(renew == 0) myBag.SetActive(true);      //무지비닐구입
                else plaBag.SetActive(true);     //종량제구입
            }
        }else if(conditionLevel == 1 || conditionLevel == 2){
            // Levels 1 and 2: a draw of 0 shows no bag, 6 shows myBag and the other eight draws
            // show plaBag.
            if(renew > 0 || renew > 5){
                if(renew == 6) myBag.SetActive(true);      //무지비닐구입
                else plaBag.SetActive(true); 
            }
        }else if(conditionLevel == 3){
            // Level 3: a draw of 0 shows no bag, 5 to 8 show myBag and 1 to 4 or 9 show plaBag, so
            // myBag comes up 4 times in 10.
            if(renew > 0 || renew > 4){
                if(renew >= 5 && renew <= 8) myBag.SetActive(true);      //무지비닐구입
                else plaBag.SetActive(true);            
            }
        }else{
            // Levels other than 0 to 3 hide both bags.
            myBag.SetActive(false);
            plaBag.SetActive(false);
        }

        // Whatever the draw, the shopper then heads to "home" with arm state 100.
        target = GameObject.FindGameObjectWithTag("home");
        agent.destination = target.transform.position;
        animator.SetInteger("arms", 100);

    }

    /// <summary>
    /// Sets the level and ordering time and applies the gauge changes at once; calling it again
    /// adds the changes again.
    /// </summary>
    public void switchCondition(int num, float orderingTime){
        conditionLevel = num;
        requiredTime = orderingTime;
        reflectValues();
    }

    public void switchCondition(int num){return;}

    public void reflectValues(){
        if(conditionLevel == 1){            //종량제
            float satisfyChange = 0f;
            float importanceChange = 0f;
            float easeCostChange = 0f;
            float easeWasteChange = 0f;
            float easeAfterwardsChange = 0f;

            // Exact float match: any other ordering time leaves all five changes at 0, and zeros
            // are passed on.
            if(requiredTime == 14f){
                satisfyChange = 0.8f;
                importanceChange = 0.8f;
                easeCostChange = 0.5f;
                easeWasteChange = 0.7f;
                easeAfterwardsChange = 0.5f;

            }else if(requiredTime == 10f){
                satisfyChange = 1f;
                importanceChange = 1f;
                easeCostChange = 0.5f;
                easeWasteChange = 0.8f;
                easeAfterwardsChange = 0.8f;
            }else if(requiredTime == 7f){
                satisfyChange = 1.2f;
                importanceChange = 1.2f;
                easeCostChange = 0.7f;
                easeWasteChange = 1f;
                easeAfterwardsChange = 1f;
            }
            canvasAttached.GetComponent<pubGageController>().addsubICL(satisfyChange);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(importanceChange);
            canvasAttached.GetComponent<pubGageController>().addsubECL(easeCostChange);
            canvasAttached.GetComponent<pubGageController>().addsubEWL(easeWasteChange);
            canvasAttached.GetComponent<pubGageController>().addsubEA(easeAfterwardsChange);
        }
        // Levels 2 and 3 ignore requiredTime and pass fixed amounts.
        if(conditionLevel == 2){            //무지비닐
            canvasAttached.GetComponent<pubGageController>().addsubICL(1f);     
            canvasAttached.GetComponent<pubGageController>().addsubIWL(0.2f);
        }
        if(conditionLevel == 3){
            canvasAttached.GetComponent<pubGageController>().addsubICL(1.5f);   
            canvasAttached.GetComponent<pubGageController>().addsubIWL(0.3f);
            canvasAttached.GetComponent<pubGageController>().addsubECL(5f);
        }
    }

}
