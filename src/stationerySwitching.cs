using UnityEngine;

public class stationerySwitching : MonoBehaviour
{

    //time variables
    private float time;
    private float firstEntryTime; 
    private float tB;
    
    private bool opportunity; //Time-controlled boolean variable
    private float requiredTime; //Time variable required for operation of pubIndex

    private GameObject generalStationeries; //Assigning game notes
    private GameObject ecoStationeries; //Assigning game notes
    private GameObject recycleBox; //Assigning garbage box

    private GameObject educating; //Assigning a drawing board
    private GameObject trashPoster; //Assigning a poster
    private GameObject canvasAttached; //Game object attached to main canvas

    private int conditionLevel; //Condition to manage school supplies


    void Start()
    {
        time = 0;
        opportunity = true;
        requiredTime = 0;
        conditionLevel = 0;
        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
        generalStationeries = transform.GetChild(1).gameObject;
        ecoStationeries = transform.GetChild(0).gameObject;
        educating = transform.GetChild(2).gameObject;
        trashPoster = transform.GetChild(3).gameObject;
        setStationaries();
    }

    void Update()
    {
        time += Time.deltaTime;
    }
    void OnTriggerEnter(Collider other)

    {
        if (opportunity)
        {
            // The first entry starts the clock; each entry more than 30 seconds after it shows the
            // stationery of the current condition.
            firstEntryTime = time;
            opportunity = false;
        }
        else if (time - firstEntryTime > 30)
        {
            setStationaries();
        }

    }

    public void switchCondition(int num, float orderingTime)
    {
        conditionLevel = num;
        requiredTime = orderingTime;
        reflectValues();
    }
    /// <summary>
    /// This overload leaves the state unchanged.
    /// </summary>
    public void switchCondition(int num)
    {
        
    }
    void setStationaries()
    {
        if (conditionLevel == 0)
        {
            generalStationeries.SetActive(true);
        }
        else if (conditionLevel == 1)
        {
            generalStationeries.SetActive(true);
            educating.SetActive(true);
        }
        else if (conditionLevel == 2)
        {
            generalStationeries.SetActive(true);
            educating.SetActive(true);
            trashPoster.SetActive(true);
        }
        else if (conditionLevel == 3)
        {
            generalStationeries.SetActive(false);
            ecoStationeries.SetActive(true);
            educating.SetActive(true);
            trashPoster.SetActive(true);
        }
    }

    //pubIndex change function
    public void reflectValues()
    {
        
            if (conditionLevel == 1)
            {
            float iCL = 0f;
            float iWL = 0f;

            // A shorter processing time gives iCL larger gain: 7 gives 2, 5 gives 5 and 3 gives 10.
            // Any other time gives 0.
            if (requiredTime == 7f) {
                iCL = 2;
                iWL = 2f;
            }
            else if (requiredTime == 5f)
            {
                iCL = 5f;
                iWL = 5f;
            }
            else if (requiredTime == 3f)
            {
                iCL = 10f;
                iWL = 10f;
            }
            canvasAttached.GetComponent<pubGageController>().addsubICL(iCL);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(iWL);
        }
        if (conditionLevel == 2)
        {
            canvasAttached.GetComponent<pubGageController>().addsubICL(5f);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(5f);
            canvasAttached.GetComponent<pubGageController>().addsubEA(5f);
        }
        if (conditionLevel == 3)
        {
            canvasAttached.GetComponent<pubGageController>().addsubIWL(10f);
            canvasAttached.GetComponent<pubGageController>().addsubEWL(10f);
        }
    }
}
