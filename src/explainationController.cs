/*
 * Shows a fixed explanation text in the first child's label for the order number last passed to
 * switchTexts, which the order components call from sendNumber with their own orderingNumber.
 */
using UnityEngine;

public class explainationController : MonoBehaviour
{
    int orderNumber;
    TMPro.TextMeshProUGUI expText;
    string current, previous;
    // Start is called before the first frame update
    void Start()
    {
        // With 0, establishTexts matches no case, so the label is left as it is until switchTexts
        // is called.
        orderNumber = 0;
        // The label must be on child 0.
        expText = transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>();
    }

    public void switchTexts(int num)
    {
        orderNumber = num;
        establishTexts();
    }

    /// <summary>
    /// Numbers 1 to 7 each have their own two-line text split with \n, matching the orderingNumber
    /// values of the seven order components; any other number leaves the current text unchanged.
    /// </summary>
    void establishTexts()
    {
        if(orderNumber == 1)
        {
            expText.text = "コンビニ、スーパーマーケットなどでレジ袋\nが有料化され、使用率が低下します。";
        }
        else if(orderNumber == 2)
        {
            expText.text = "メディアと連携しリサイクルを促進、\n手始めとしてスマホリサイクル用ブースを設置します。";
        }
        else if (orderNumber == 3)
        {
            expText.text = "主に学校で環境とプラスチック削減の啓発を\n目的とした教育イベントを行います。";
        }
        else if (orderNumber == 4)
        {
            expText.text = "自動車メーカー、リサイクル関連事業者と連携し、\n自動車部品に再生プラスチックを導入できるようにします。";
        }
        else if (orderNumber == 5)
        {
            expText.text = "おもちゃ、スポーツ用品メーカーと連携し、\n脱プラスチック素材の用具の開発、販売を行います。";
        }
        else if (orderNumber == 6)
        {
            expText.text = "家庭、企業におけるゴミ分別基準を厳格化し、\n廃棄物の減少とリサイクル率増加を図ります。";
        }
        else if (orderNumber == 7)
        {
            expText.text = "リサイクル関連事業者への行政指導を行うとともに、\nポイ捨て防止の為の公共ごみ箱を設置します。";
        }
    }
}
