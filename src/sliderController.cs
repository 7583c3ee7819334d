/*
 * Confirms orders 1 to 3 when its button is clicked. If money from conditionValues is larger than
 * the total of chosen costs, it restarts its sound, sets the time scale to 1, calls OffFScam on
 * the main camera's cameraSwitching, passes each order's time and cost to pubGageController, and
 * deactivates the original object. Otherwise the click has no effect.
 */
using UnityEngine;

public class sliderController : MonoBehaviour
{
    public GameObject original;
    GameObject order1, order2, order3, cameras, canvasAttached;
    public GameObject conVal;
    float money, minus;
    // Start is called before the first frame update
    void Start()
    {
        // Children 0 to 2 must carry chargingPlaBag, campaignRecycle and holdingPlaEvent in that
        // order, as OnClickButton reads them by position.
        order1 = transform.GetChild(0).gameObject;
        order2 = transform.GetChild(1).gameObject;
        order3 = transform.GetChild(2).gameObject;
        // pubGageController is looked up on the second child of the object tagged canvas.
        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
        cameras = GameObject.FindGameObjectWithTag("MainCamera");
    }

    public void OnClickButton()
    {
        money = conVal.GetComponent<conditionValues>().mReturn();
        minus = conVal.GetComponent<conditionValues>().iReturn();
        // The check is strictly greater: with money 300 and costs totalling 300 nothing happens.
        if(money > minus)
        {
            // Stopping first makes the clip play again from the beginning even if it is still
            // playing.
            GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().Play();
            Time.timeScale = 1.0f;
            cameras.GetComponent<cameraSwitching>().OffFScam();

            //１つ目のオーダー
            float time1 = order1.GetComponent<chargingPlaBag>().orderingTime();
            float money1 = order1.GetComponent<chargingPlaBag>().orderingCost();
            // Order numbers 1 to 3 here match the orderingNumber values of the components read.
            canvasAttached.GetComponent<pubGageController>().receiveOrder(1, time1, money1);

            //２つ目のオーダー
            float time2 = order2.GetComponent<campaignRecycle>().orderingTime();
            float money2 = order2.GetComponent<campaignRecycle>().orderingCost();
            canvasAttached.GetComponent<pubGageController>().receiveOrder(2, time2, money2);

            //３つ目のオーダー
            float time3 = order3.GetComponent<holdingPlaEvent>().orderingTime();
            float money3 = order3.GetComponent<holdingPlaEvent>().orderingCost();
            canvasAttached.GetComponent<pubGageController>().receiveOrder(3, time3, money3);

            // Deactivated last, after every order has been passed on.
            original.SetActive(false);
        }
    }
}
