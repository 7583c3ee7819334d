/*
 * Shows one of two child groups according to a condition number and applies the matching gauge
 * amounts. switchCondition stores the condition, adds the amounts through reflectValues right away
 * and sets changePending. The next Update then runs appearFreeer once, which clears the flag.
 * fewer and majority are the first and second children by index.
 */
using UnityEngine;

public class plafreeerController : MonoBehaviour
{
    GameObject fewer;
    GameObject majority;
    GameObject canvasAttached;

    int freeerCondition;
    bool changePending;
    // Start is called before the first frame update
    void Start()
    {
        changePending = false;

        freeerCondition = 0;
        fewer = transform.GetChild(0).gameObject;
        majority = transform.GetChild(1).gameObject;

        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (changePending)
        {
            appearFreeer();
        }
    }

    void appearFreeer()
    {
        // Condition 2 only turns fewer on, so if condition 3 ran earlier, majority stays visible
        // as well; any other value changes nothing.
        if (freeerCondition == 2)
        {
            fewer.SetActive(true);
        }
        if (freeerCondition == 3)
        {
            // The larger set takes the place of the smaller one.
            fewer.SetActive(false);
            majority.SetActive(true);
        }
        changePending = false;
    }

    public void switchCondition(int num)
    {
        freeerCondition = num;
        changePending = true;
        reflectValues();
    }
    public void reflectValues()
    {
        // The amounts are added on each call; for example, switching to 2 and then to 3 adds 0.3
        // to ICL, 0.4 to IWL and 0.2 to EWL in total.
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
