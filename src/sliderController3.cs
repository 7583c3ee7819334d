/*
 * Confirms all seven orders when its button is clicked. It compares money from conditionValues
 * with the total of chosen costs, and only when money is larger does it restart its sound, set the
 * time scale to 1, call OffFScam on the main camera's cameraSwitching, send each order's chosen
 * days and cost to pubGageController under numbers 1 to 7, and deactivate the original object.
 * When the costs reach or exceed money the click does nothing, so the player can lower a slider
 * and try again.
 */
using UnityEngine;

public class sliderController3 : MonoBehaviour
{
    public GameObject original;
    GameObject order1, order2, order3, order4, order5, order6, order7, cameras, canvasAttached;
    public GameObject conVal;
    float money, minus;
    // Start is called before the first frame update
    void Start()
    {
        // Children 0 to 6 must hold chargingPlaBag, campaignRecycle, holdingPlaEvent,
        // introducingAutomobile, developingParkSupplies, modificatingTrashStandard and
        // guidingRbusiness in that order, because OnClickButton reads each by position.
        order1 = transform.GetChild(0).gameObject;
        order2 = transform.GetChild(1).gameObject;
        order3 = transform.GetChild(2).gameObject;
        order4 = transform.GetChild(3).gameObject;
        order5 = transform.GetChild(4).gameObject;
        order6 = transform.GetChild(5).gameObject;
        order7 = transform.GetChild(6).gameObject;
        // pubGageController is found on the second child of the object tagged canvas, so
        // reordering that canvas's children changes the target.
        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
        cameras = GameObject.FindGameObjectWithTag("MainCamera");
    }

    public void OnClickButton()
    {
        money = conVal.GetComponent<conditionValues>().mReturn();
        minus = conVal.GetComponent<conditionValues>().iReturn();
        // Strictly greater: with money 1000 and chosen costs totalling 1000 the orders are not
        // confirmed.
        if(money > minus)
        {
            // Stop before Play restarts the clip from the start on every confirmed click.
            GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().Play();
            // Sets game time to normal speed before the orders are sent.
            Time.timeScale = 1.0f;
            cameras.GetComponent<cameraSwitching>().OffFScam();

            //１つ目のオーダー
            float time1 = order1.GetComponent<chargingPlaBag>().orderingTime();
            float money1 = order1.GetComponent<chargingPlaBag>().orderingCost();
            // Each call passes the same number as that component's orderingNumber, so
            // pubGageController, conditionValues and explainationController share one numbering.
            canvasAttached.GetComponent<pubGageController>().receiveOrder(1, time1, money1);

            //２つ目のオーダー
            float time2 = order2.GetComponent<campaignRecycle>().orderingTime();
            float money2 = order2.GetComponent<campaignRecycle>().orderingCost();
            canvasAttached.GetComponent<pubGageController>().receiveOrder(2, time2, money2);

            //３つ目のオーダー
            float time3 = order3.GetComponent<holdingPlaEvent>().orderingTime();
            float money3 = order3.GetComponent<holdingPlaEvent>().orderingCost();
            canvasAttached.GetComponent<pubGageController>().receiveOrder(3, time3, money3);

            //４つ目のオーダー
            float time4 = order4.GetComponent<introducingAutomobile>().orderingTime();
            float money4 = order4.GetComponent<introducingAutomobile>().orderingCost();
            canvasAttached.GetComponent<pubGageController>().receiveOrder(4, time4, money4);

            //５つ目のオーダー
            float time5 = order5.GetComponent<developingParkSupplies>().orderingTime();
            float money5 = order5.GetComponent<developingParkSupplies>().orderingCost();
            canvasAttached.GetComponent<pubGageController>().receiveOrder(5, time5, money5);

            //６つ目のオーダー
            float time6 = order6.GetComponent<modificatingTrashStandard>().orderingTime();
            float money6 = order6.GetComponent<modificatingTrashStandard>().orderingCost();
            canvasAttached.GetComponent<pubGageController>().receiveOrder(6, time6, money6);

            //７つ目のオーダー
            float time7 = order7.GetComponent<guidingRbusiness>().orderingTime();
            float money7 = order7.GetComponent<guidingRbusiness>().orderingCost();
            // An order whose slider stays at 0 is still sent, with 0 days and cost 0.
            canvasAttached.GetComponent<pubGageController>().receiveOrder(7, time7, money7);

            // Deactivated only after all seven orders have been passed on.
            original.SetActive(false);
        }
    }
}
