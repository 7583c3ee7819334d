/*
 * Swaps park props according to a condition number and reports the change to the gauge panel.
 * switchCondition records the condition, applies the gauge amounts at once through reflectValues
 * and sets changePending. The next Update then calls putOnSupplies, which toggles the children and
 * clears the flag. The props are found by index, so ecoSupplies, geneSupplies, fixedPlayset1 and
 * fixedPlayset2 must be the first four children, in that order.
 */
using UnityEngine;

public class parkSuppliesController : MonoBehaviour
{
    GameObject ecoSupplies;
    GameObject geneSupplies;
    GameObject fixedPlayset1;
    GameObject fixedPlayset2;

    GameObject canvasAttached;

    int suppliesCondition;
    bool changePending;
    // Start is called before the first frame update
    void Start()
    {
        // changePending is a one-shot flag so the props are switched on a single frame, not every
        // Update.
        changePending = false;

        suppliesCondition = 0;
        ecoSupplies = transform.GetChild(0).gameObject;
        geneSupplies = transform.GetChild(1).gameObject;
        fixedPlayset1 = transform.GetChild(2).gameObject;
        fixedPlayset2 = transform.GetChild(3).gameObject;

        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;

    }

    // Update is called once per frame
    void Update()
    {
        if (changePending)
        {
            putOnSupplies();
        }
    }

    void putOnSupplies()
    {
        // Condition 2 shows ecoSupplies in place of geneSupplies, and condition 3 swaps
        // fixedPlayset1 for fixedPlayset2; any other value changes nothing but still clears the
        // flag.
        if (suppliesCondition == 2)
        {
            geneSupplies.SetActive(false);
            ecoSupplies.SetActive(true);
        }
        if (suppliesCondition == 3)
        {
            fixedPlayset1.SetActive(false);
            fixedPlayset2.SetActive(true);
        }
        changePending = false;
    }

    public void switchCondition(int num)
    {
        suppliesCondition = num;
        changePending = true;
        reflectValues();
    }
    public void reflectValues()
    {
        // The amounts are added on every call, so calling switchCondition(3) twice adds 10 to ICL
        // twice; values other than 2 and 3 add nothing.
        if (suppliesCondition == 2)
        {
            canvasAttached.GetComponent<pubGageController>().addsubIWL(5f);
            canvasAttached.GetComponent<pubGageController>().addsubEWL(5f);
        }
        if (suppliesCondition == 3)
        {
            canvasAttached.GetComponent<pubGageController>().addsubICL(10f);
            canvasAttached.GetComponent<pubGageController>().addsubECL(5f);
            canvasAttached.GetComponent<pubGageController>().addsubEWL(5f);
            canvasAttached.GetComponent<pubGageController>().addsubEA(10f);
        }
    }
}
