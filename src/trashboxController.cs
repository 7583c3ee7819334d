/*
 * Shows collection boxes for bottles and umbrellas under this object and raises individual
 * awareness levels on pubGageController. Each switch method stores a condition and a time and
 * marks a change pending; Update applies pending changes on the next frame by activating child
 * objects. Only the umbrella switch updates the levels, and it needs the bottle condition already
 * at 1, so the bottle switch must come first, as pubGageController's order 7 does.
 */
using UnityEngine;

public class trashboxController : MonoBehaviour
{
    private GameObject bottleBoxes; //Object of collection box
    private GameObject umbrellaBoxes; //Object of collection box
    private GameObject bottleBoxes2; //Object of collection box
    private GameObject umbrellaBoxes2; //Object of collection box
    private GameObject trash; //gameobject of trash object
    private GameObject canvasAttached; //Game object attached to main canvas

    private int bottleCondition; //Condition to manage trashbox
    private int umbrellaCondition; //Condition to manage trashbox
    /// <summary>
    /// Shared by both switches, so the later call's time is the one reflectValues sees.
    /// </summary>
    private float requiredTime;//required time to improve state value
    private bool bottleChangePending; //control switch
    private bool umbrellaChangePending;//control switch

    void Start()
    {
        bottleChangePending = false;
        umbrellaChangePending = false;
        bottleCondition = 0;
        umbrellaCondition = 0;
        requiredTime = 0f;
        bottleBoxes = transform.GetChild(0).gameObject;
        umbrellaBoxes = transform.GetChild(1).gameObject;
        bottleBoxes2 = transform.GetChild(2).gameObject;
        umbrellaBoxes2 = transform.GetChild(3).gameObject;
        trash = transform.GetChild(4).gameObject;
        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;


    }

    void Update()
    {
        if (bottleChangePending)
        {
            putOnBB();
        }
        if (umbrellaChangePending)
        {
            putOnUB();
        }
    }
    /* switchers for trashbox placement******/
    void putOnBB()
    {
        if (bottleCondition == 1)
        {
            bottleBoxes.SetActive(true);
        }
        // Condition 3 shows the second bottle boxes and hides the trash object; any condition
        // other than 1 or 3 only clears the pending flag.
        if (bottleCondition == 3)
        {
            bottleBoxes2.SetActive(true);
            trash.SetActive(false);
        }
        bottleChangePending = false;
    }

    void putOnUB()
    {
        if (umbrellaCondition == 1)
        {
            umbrellaBoxes.SetActive(true);
        }
        if (umbrellaCondition == 3)
        {
            umbrellaBoxes2.SetActive(true);
        }
        umbrellaChangePending = false;
    }

    /* switchers control by timer */
    public void switchBottleCondition(int num, float orderingTime)
    {
        bottleCondition = num;
        requiredTime = orderingTime; 
        bottleChangePending = true;
    }
    public void switchUmbrellaCondition(int num, float orderingTime)
    {
        umbrellaCondition = num;
        requiredTime = orderingTime;
        umbrellaChangePending = true;
        reflectValues();
    }

    //pubIndex change function
    public void reflectValues()
    {
        if (bottleCondition == 1 && umbrellaCondition == 1)
        {
            float iCL = 0f;
            float iWL = 0f;

            // Times 10 and 7 give 8 to each level and 4 gives 10; any other time adds 0. For
            // example, an order with time 4 calls addsubICL(10) then addsubIWL(10).
            if (requiredTime == 10f || requiredTime == 7f)
            {
                iCL = 8f;
                iWL = 8f;
            }
            else if (requiredTime == 4f)
            {
                iCL = 10f;
                iWL = 10f;
            }
            canvasAttached.GetComponent<pubGageController>().addsubICL(iCL);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(iWL);
        }
    }
}
