/*
 * Shows a recycling space and rotates three ad objects at condition level 1, and turns on a second
 * object at level 3. switchCondition stores the level and ordering time, sends gauge changes to
 * the canvas's second child at once, and sets opportunity. Update then starts the level-1 setup on
 * the next frame and clears opportunity, so it starts only once per switch.
 */
using UnityEngine;

public class mediaController : MonoBehaviour
{
    GameObject ad1, ad2, ad3;
    /// <summary>
    /// Filled from children 0 to 2 in Start; showCampaign draws from it.
    /// </summary>
    GameObject[] ads = new GameObject[3];
    float time;
    
    /// <summary>
    /// The ad shown last; it starts as ad1, so the first swap hides ad1.
    /// </summary>
    GameObject previous;

    float requiredTime;
    
    GameObject mobileRecyclingSpace;
    GameObject come1;
    GameObject come2;
    GameObject canvasAttached;
    int conditionLevel = 0;
    bool opportunity = true;
    // Start is called before the first frame update
    void Start()
    {
        conditionLevel = 0;
        opportunity = true;
        ad1 = transform.GetChild(0).gameObject;
        ad2 = transform.GetChild(1).gameObject;
        ad3 = transform.GetChild(2).gameObject;
        mobileRecyclingSpace = transform.GetChild(3).gameObject;
        come1 = transform.GetChild(4).gameObject;
        come2 = transform.GetChild(5).gameObject;

        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
        requiredTime = 0;
        previous = ad1;
        ads[0] = ad1;
        ads[1] = ad2;
        ads[2] = ad3;
    }

    // Update is called once per frame
    void Update()
    {
        time = Time.deltaTime;
        if(opportunity){
            if(conditionLevel == 1){
                setUpSpace();
                // First swap at 5 s, then every 10 s; the Cancel at 30 s stops all of them, so
                // swaps fall at 5, 15 and 25 s, three in all.
                InvokeRepeating("showCampaign", 5f, 10f);
                Invoke("Cancel", 30f);
                opportunity = false;
            }
            // At level 3, opportunity is not cleared, so come2 is set active on every frame.
            if(conditionLevel == 3){
                come2.SetActive(true);
            }
        }
    }
    void showCampaign(){
        GameObject current = ads[Random.Range(0, ads.Length)];
        // Draws again until the pick differs from previous; this needs at least two different
        // entries in ads.
        if(previous.Equals(current)){
            showCampaign();
        }else{
            current.SetActive(true);
            previous.SetActive(false);
            previous = current;
        }
    }

    void Cancel(){
        CancelInvoke();
    }

    void setUpSpace(){
        come1.SetActive(true);
        mobileRecyclingSpace.SetActive(true);
    }

    public void switchCondition(int num, float orderingTime){
        conditionLevel = num;
        requiredTime = orderingTime;
        opportunity = true;
        reflectValues();
    }

    public void switchCondition(int num){return;}

    public void reflectValues(){
        if(conditionLevel == 1){
            float iCL = 0f;
            float iWL = 0f;
            float eWL = 0f;
            // Exact float match: for example, 7 passes 8 for all three, and any other ordering
            // time passes 0.
            if(requiredTime == 10f){
                iCL = 5f;
                iWL = 5f;
                eWL = 5f;
            }else if(requiredTime == 7f){
                iCL = 8f;
                iWL = 8f;
                eWL = 8f;
            }else if(requiredTime == 4f){
                iCL = 10f;
                iWL = 10f;
                eWL = 10f;
            }
            canvasAttached.GetComponent<pubGageController>().addsubICL(iCL);   
            canvasAttached.GetComponent<pubGageController>().addsubIWL(iWL);  
            canvasAttached.GetComponent<pubGageController>().addsubEWL(eWL);                    
        }
    }
}
