/*
 * Turns a 0 to 3 slider setting into a duration in days and a cost, displays them, and reports the
 * cost to conditionValues as order number 1 so the total of chosen costs stays current. The chosen
 * pair is read back through orderingTime and orderingCost when a sliderController confirms the
 * orders, and sendNumber shows this order's description through an explainationController.
 */
using UnityEngine;
using UnityEngine.UI;

public class chargingPlaBag : MonoBehaviour
{
    public int orderingNumber = 1;
    Slider slider;
    public float requiredTime;
    public float money;
    public GameObject conVal;
    public GameObject exp;
    TMPro.TextMeshProUGUI timeText;
    TMPro.TextMeshProUGUI moneyText;

    // Start is called before the first frame update
    void Start()
    {
        requiredTime = 0;
        money = 0;
        slider = transform.Find("sli").GetComponent<Slider>();
        timeText = transform.Find("timeText").gameObject.GetComponent<TMPro.TextMeshProUGUI>();
        moneyText = transform.Find("moneyText").gameObject.GetComponent<TMPro.TextMeshProUGUI>();
    }

    /// <summary>
    /// Setting 1 gives 14 days for 100, 2 gives 10 days for 200, 3 gives 7 days for 300; any other
    /// value leaves the last pair in place.
    /// </summary>
    void sliderCalculate()
    {
        if (slider.value == 0)
        {
            requiredTime = 0;
            money = 0;
        }
        else if (slider.value == 1)
        {
            requiredTime = 14;
            money = 100;
        }
        else if (slider.value == 2)
        {
            requiredTime = 10;
            money = 200;
        }
        else if (slider.value == 3)
        {
            requiredTime = 7;
            money = 300;
        }
    }

    public void showValues()
    {
        sliderCalculate();
        timeText.text = requiredTime.ToString() + "d";
        moneyText.text = (money.ToString());
        // Called after the fields are recalculated, so the reported cost matches the label just
        // written.
        conVal.GetComponent<conditionValues>().underControl(money, orderingNumber);
    }

    public float orderingTime()
    {
        return requiredTime;
    }

    public float orderingCost()
    {
        return money;
    }

    public void sendNumber()
    {
        exp.GetComponent<explainationController>().switchTexts(orderingNumber);
    }
}
