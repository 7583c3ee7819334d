using UnityEngine;

public class recyclingFacilityController : MonoBehaviour
{
    /// <summary>
    /// Child 0 is the object shown at condition 2.
    /// </summary>
    private GameObject fewer; // GameObject of proper decrement in freeer
    /// <summary>
    /// Child 1 is the object shown at condition 3.
    /// </summary>
    private GameObject majority; //GameObject of improper increment in freeer
    private GameObject canvasAttached; //What's attached to this script later

    private int freeerCondition;//Condition to manage freeer state
    private bool changePending; //Boolean controller

    void Start()
    {
        changePending = false;
        freeerCondition = 0;
        fewer = transform.GetChild(0).gameObject;
        majority = transform.GetChild(1).gameObject;
        // The score script sits on child 1 of the object tagged canvas.
        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
    }

    void Update()
    {
        // changePending is set by switchCondition, so the objects change once on the next frame.
        if (changePending)
        {
            appearFreeer();
        }
    }
    void appearFreeer()
    {
        if (freeerCondition == 2)
        {
            fewer.SetActive(true);
        }

        if (freeerCondition == 3)
        {
            majority.SetActive(true);
        }
        changePending = false;
    }

    public void switchCondition(int num)
    {
        freeerCondition = num;
        changePending = true;
        // The scores change immediately on each call, so repeating the same condition adds the
        // amounts again.
        reflectValues();
    }
    //pubIndex change function
    public void reflectValues()
    {
        if (freeerCondition == 2)
        {
            canvasAttached.GetComponent<pubGageController>().addsubICL(0.1f);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(0.1f);
            canvasAttached.GetComponent<pubGageController>().addsubEWL(0.1f);
        }
        if (freeerCondition == 3)
        {
            canvasAttached.GetComponent<pubGageController>().addsubICL(0.2f);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(0.3f);
            canvasAttached.GetComponent<pubGageController>().addsubEWL(0.1f);
        }
    }
}
