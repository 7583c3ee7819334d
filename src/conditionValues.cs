/*
 * Shows money and two index values fetched from pubGageController, and keeps a running total of
 * the costs currently chosen for orders 1 to 7. Order components call underControl with their
 * latest cost each time their values are shown, and the total appears as a negative figure. The
 * slider controllers read money through mReturn and the total through iReturn, and confirm the
 * orders only when money is larger.
 */
using UnityEngine;
using UnityEngine.UI;

public class conditionValues : MonoBehaviour
{
    float money, indiEnvIndex, enteEnvIndex;
    TMPro.TextMeshProUGUI moneyText, minusText, indiText, enteText;
    /// <summary>
    /// Sum of the costs currently chosen across all orders.
    /// </summary>
    float minus;
    /// <summary>
    /// Last cost reported for each of orders 1 to 7, so a new report replaces the old cost in minus
    /// rather than adding to it.
    /// </summary>
    float past1, past2, past3, past4, past5, past6, past7;


    // Start is called before the first frame update
    void Start()
    {
        money = 0;
        indiEnvIndex = 0;
        enteEnvIndex = 0;
        moneyText = transform.Find("money").GetChild(1).GetComponent<TMPro.TextMeshProUGUI>();
        // The deduction label is taken by child position 8, not by name, so reordering the
        // children changes which object is used.
        minusText = transform.GetChild(8).GetComponent<TMPro.TextMeshProUGUI>();
        indiText = transform.Find("indi").GetChild(1).GetComponent<TMPro.TextMeshProUGUI>();
        enteText = transform.Find("ente").GetChild(1).GetComponent<TMPro.TextMeshProUGUI>();
        updateValues();
    }

    /// <summary>
    /// Reads keys 1, 2 and 3 from pubGageController's static method as money and the two indices,
    /// then redraws the labels.
    /// </summary>
    public void updateValues()
    {
        money = pubGageController.giveToAnotherScene(1);
        indiEnvIndex = pubGageController.giveToAnotherScene(2);
        enteEnvIndex = pubGageController.giveToAnotherScene(3);
        showValues();
    }

    void showValues()
    {
        moneyText.text = (money.ToString());
        indiText.text = (indiEnvIndex.ToString());
        enteText.text = (enteEnvIndex.ToString());
    }

    /// <summary>
    /// In both branches minus changes by the new cost minus the previous one: with past1 at 100 and
    /// mon 300, dif is -200 and minus rises by 200; a later mon of 0 gives dif 300 and takes the
    /// 300 back out. A num outside 1 to 7 leaves minus unchanged but still redraws the label.
    /// </summary>
    public void underControl(float mon, int num)
    {
        float dif = 0;

        if(num == 1)
        {
            if (mon == 0)
            {
                dif += past1;
            }
            else
            {
                dif = past1 - mon;
            }
            past1 = mon;
            minus -= dif;
        }
        else if (num == 2)
        {
            if (mon == 0)
            {
                dif += past2;
            }
            else
            {
                dif = past2 - mon;
            }
            past2 = mon;
            minus -= dif;
        }
        else if (num == 3)
        {
            if (mon == 0)
            {
                dif += past3;
            }
            else
            {
                dif = past3 - mon;
            }
            past3 = mon;
            minus -= dif;
        }
        else if (num == 4)
        {
            if (mon == 0)
            {
                dif += past4;
            }
            else
            {
                dif = past4 - mon;
            }
            past4 = mon;
            minus -= dif;
        }
        else if (num == 5)
        {
            if (mon == 0)
            {
                dif += past5;
            }
            else
            {
                dif = past5 - mon;
            }
            past5 = mon;
            minus -= dif;
        }
        else if (num == 6)
        {
            if (mon == 0)
            {
                dif += past6;
            }
            else
            {
                dif = past6 - mon;
            }
            past6 = mon;
            minus -= dif;
        }
        else if (num == 7)
        {
            if (mon == 0)
            {
                dif += past7;
            }
            else
            {
                dif = past7 - mon;
            }
            past7 = mon;
            minus -= dif;
        }

        // A total of 250 is shown as -250.
        minusText.text = "-" + (minus.ToString());
    }

    /// <summary>
    /// Money as last loaded by updateValues.
    /// </summary>
    public float mReturn()
    {
        return money;
    }

    /// <summary>
    /// Total of the chosen costs, compared against mReturn by the slider controllers.
    /// </summary>
    public float iReturn()
    {
        return minus;
    }
}
