using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

/* Main Canvas attaches to this script. */
public class pubGageController : MonoBehaviour
{
    /* Image variables */
    public Image im1; //Image displayed by psychological 
    public Image im2; //Image displayed by political side
    public GameObject impart1; //The image variable displayed by the psychological side is stored in this variable.
    public GameObject impart2; //The image variable displayed by the political side is stored in this variable.

    /* For the purpose of displaying the state of environmental awareness as an image variable. */
    public int con1; //Variable to change the size of the image displayed by the psychological side gage.
    public int con2; //Variable to change the size of the image displayed by the political side gage.
    public int con3; //not used anymore

    /* The following are state variables of environmental measures. */
    public float indiComprehensionLevel; //The variable to receive and store values to be received indirectly from other scripts regarding the awareness of individual environmental understanding
    public float indiWillingnessLevel; //The variable to receive and store values to be received indirectly from other scripts regarding the awareness of individual willingness to improve
    public float indiAffordablity; //The variable to receive and store values to be received indirectly from other scripts regarding the awareness of individual financial capacity
    public float enteComprehensionLevel; //The variable to receive and store values to be received indirectly from other scripts regarding the awareness of the corporate environmental understanding
    public float enteWillingnessLevel; //The variable to receive and store values to be received indirectly from other scripts regarding the awareness of the corporate willingness to improve
    public float enteAffordablity; //The variable to receive and store values to be received indirectly from other scripts regarding the awareness of the corporate financial capacity

    private RectTransform wi1; //For displaying the status of the image gage.
    private RectTransform wi2; //For displaying the status of the image gage.

    private static int level; //For receiving and storing of stage difficulty
    private int orderNumber; //To receive and store the number of orders from the order submitter.
    private float orderingTime; //To receive and store values to be received from the order submitter regarding the time required for processing.
    private float orderingCost; //To receive and store values to be received from the order submitter regarding the order fee.
    public static float money = 10000f; //Variables to store the amount of funds the player has.
    public static float indiEnvIndex = 0f; //Variable to store values to be displayed as the environmental awareness status of the whole of the citizens.
    public static float enteEnvIndex = 0f; //Variables to store values to be displayed as the environmental awareness status of corporate entities.

    private Text indexDisplayList; //Variable storing the text that shows the current value of the state variable during gameplay

    /* Objects found by tag whose scripts are called when conditions change. */
    private GameObject[] pedestrians;
    private GameObject[] foods;
    private GameObject[] schoolKids;
    private GameObject[] eating;
    private GameObject[] parkKids;
    private GameObject[] buyingPeople;
    private GameObject[] freeer;

    /* Every object that's going to be attached to this script */
    public GameObject stationeries;
    public GameObject cardboard;
    public GameObject cars;
    public GameObject garbageDisposalSite;
    public GameObject park;
    public GameObject media;
    public GameObject plaFreeer; //Free bottle station: a full-time object
    public GameObject trashbox;

    private bool imageControl; //A switch to make the function that resets the gauge run only once
    private bool indexControl; //A switch to make the function that resets the gauge run only once

    void Start()
    {
        imageControl = true;
        indexControl = true;
        con1 = 0;
        con2 = 0;
        money = 0;
        indiEnvIndex = 0f;
        enteEnvIndex = 0f;
        indiComprehensionLevel = 0f;
        indiWillingnessLevel = 0f;
        indiAffordablity = 50f;
        enteComprehensionLevel = 0f;
        enteWillingnessLevel = 0f;
        enteAffordablity = 0f;
        orderNumber = 0;
        orderingTime = 0f;
        orderingCost = 0f;
        pedestrians = GameObject.FindGameObjectsWithTag("pedestrians");
        foods = GameObject.FindGameObjectsWithTag("foods");
        schoolKids = GameObject.FindGameObjectsWithTag("kids");
        buyingPeople = GameObject.FindGameObjectsWithTag("buy");
        freeer = GameObject.FindGameObjectsWithTag("freeer");
        parkKids = GameObject.FindGameObjectsWithTag("parkKids");
        eating = GameObject.FindGameObjectsWithTag("people");
        wi1 = im1.GetComponent<RectTransform>();
        wi2 = im2.GetComponent<RectTransform>();
        setMainValues();
        ReflectValues();
        indexDisplayList = transform.GetChild(4).GetComponent<Text>();

        
    }

    void Update()
    {
        // The labels are Japanese UI text and are shown as written; the values are printed with
        // default float formatting.
        indexDisplayList.text = "個人環境意識指数:" + indiEnvIndex.ToString() + "   企業環境意識指数:" + enteEnvIndex.ToString() 
            + "\n環境理解度:   " + indiComprehensionLevel.ToString() + "   " + enteComprehensionLevel.ToString()
            + "\n改善意欲度:   " + indiWillingnessLevel.ToString() + "   " + enteWillingnessLevel.ToString()
            + "\n金銭的余裕:   "+ indiAffordablity.ToString() + "   " + enteAffordablity.ToString()
            + "\n公的資金:     " + money.ToString();

       
        // indexControl is set only at first frame and after each order, so the win checks and
        // scene changes below run once per order, not every frame.
        if (indexControl)
        {
            // Level 1 is won on the corporate index, level 2 on the citizen index and level 3
            // needs both at 80 or more.
            if (level == 1) {
                if (enteEnvIndex >= 80f) {
                    SceneManager.LoadScene("Clear");
                }
            } else if (level == 2)
            {
                if (indiEnvIndex >= 80f)
                {
                    SceneManager.LoadScene("Clear");
                }
            }
            else if (level == 3) {
                if (indiEnvIndex >= 80f && enteEnvIndex >= 80f)
                {
                    SceneManager.LoadScene("Clear");
                }
            }
            /* Method of use: if(value of state variable) 
             * {(foods, kids, or buy are the scripts to call conditions from other scripts) [i] means the index of each object.
             * schoolKids[i].GetComponent<schoolKidsController>().switchCondition(1);
             * "1" is passed because the "conditionLevel" is to be changed to "1" in the schoolKidsController.cs
             * The state of (object) of (script to be called) is changed according to state variable value
             * }
             */
            if (indiEnvIndex == 30)
            {
                for (int i = 0; i < schoolKids.Length; i++)
                {
                    schoolKids[i].GetComponent<schoolKidsController>().switchCondition(1);
                }
                for (int i = 0; i < buyingPeople.Length; i++)
                {
                    buyingPeople[i].GetComponent<BuyingController>().switchCondition(2,0f);
                }
            }
            if (enteEnvIndex == 40)
            {
                plaFreeer.GetComponent<plafreeerController>().switchCondition(3);
            }
            if (indiEnvIndex == 50)
            {
                for (int i = 0; i < foods.Length; i++)
                {
                    foods[i].GetComponent<foodsController>().switchWaresCondition(3);
                }
                cardboard.GetComponent<cardboardController>().switchCardboardCondition(3);
                cars.GetComponent<automobilesController>().switchCondition(3,0f);
                park.GetComponent<parkSuppliesController>().switchCondition(2);
                for (int i = 0; i < buyingPeople.Length; i++)
                {
                    buyingPeople[i].GetComponent<BuyingController>().switchCondition(3,0f);
                }
                for (int i = 0; i < pedestrians.Length; i++)
                {
                    pedestrians[i].GetComponent<pedestriansController>().switchUmbCondition(2,0f);
                }
            }

            // This chain is separate from the one above, so a citizen threshold and a corporate
            // threshold can both apply in the same pass.
            if (enteEnvIndex == 20)
            {
                plaFreeer.GetComponent<plafreeerController>().switchCondition(2);
                for (int i = 0; i < pedestrians.Length; i++)
                {
                    pedestrians[i].GetComponent<pedestriansController>().switchUmbCondition(1,0f);
                }
                for (int i = 0; i < foods.Length; i++)
                {
                    foods[i].GetComponent<foodsController>().switchWaresCondition(1);
                }

            }
            else if (enteEnvIndex == 30)
            {
                stationeries.GetComponent<stationerySwitching>().switchCondition(2,0f);
                cardboard.GetComponent<cardboardController>().switchCardboardCondition(2);
                for (int i = 0; i < eating.Length; i++)
                {
                    eating[i].GetComponent<eatingAtRestaurant>().switchCondition(2);
                }
                for (int i = 0; i < pedestrians.Length; i++)
                {
                    pedestrians[i].GetComponent<pedestriansController>().switchPhoneCondition(2,0f);
                    pedestrians[i].GetComponent<pedestriansController>().switchBottleCondition(2, 0f);
                }
            }
            else if (enteEnvIndex == 40)
            {
                cars.GetComponent<automobilesController>().switchCondition(2,0f);
            }
            else if (enteEnvIndex == 50)
            {
                stationeries.GetComponent<stationerySwitching>().switchCondition(3,0f);
                garbageDisposalSite.GetComponent<garbageCreator>().changeSteps(2,0f);
                // The media change needs both indices at 50 at the same check.
                if (indiEnvIndex == 50)
                {
                    media.GetComponent<mediaController>().switchCondition(3,0f);
                }
            }
            else if (enteEnvIndex == 70)
            {
                park.GetComponent<parkSuppliesController>().switchCondition(3);
                if (indiEnvIndex == 50)
                {
                    garbageDisposalSite.GetComponent<garbageCreator>().changeSteps(3,0f);
                }
            }
            indexControl = false;
        }
        // Runs every frame so the gauge widths follow the indices even when indexControl is off.
        CalculateCons(enteEnvIndex, indiEnvIndex);
    }

    /* Function to reflect value of con1, con2 to image */
    void CalculateCons(float enteIndex, float indiIndex)
    {
        // Scales an index to a width in pixels: an index of 80 gives 200, and 40 gives 100; the
        // cast truncates, so 33.9 gives 84.
        enteIndex *= 2.5f;
        indiIndex *= 2.5f;
        con1 = (int)enteIndex;
        con2 = (int)indiIndex;
        ReflectValues();
    }

    /* Function to reflect value of con1, con2 to image */
    void ReflectValues()
    {
            // Only the width changes; the height stays 35.
            wi1.sizeDelta = new Vector2(con1, 35f);
            wi2.sizeDelta = new Vector2(con2, 35f);

        // imageControl is set again by every addsub call, so the level-based visibility is
        // reapplied after each score change.
        if (imageControl)
        {
            if (level == 1)
            {
                // Level 1 shows only the corporate gauge and level 2 only the citizen gauge.
                impart2.SetActive(false);
                im2.enabled = false;
            }
            else if (level == 2)
            {
                Debug.Log(2);
                impart1.SetActive(false);
                im1.enabled = false;
            }
            else if (level == 3)
            {
                impart1.SetActive(true);
                im1.enabled = true;
                impart2.SetActive(true);
                im2.enabled = true;
            }
            imageControl = false; //To perform this function only once, we stopped repetition.
        }
        
    }

    /* The following add n to a state variable and take the lowest of its group as the
     * environment index of that group.
     */
    public void addsubICL(float n)
    {
        indiComprehensionLevel += n;
        // Ties count, since the test uses <=. If another level is lower, the lower of the other
        // two is the index.
        if (indiComprehensionLevel <= indiWillingnessLevel && indiComprehensionLevel <= indiAffordablity)
        {
            indiEnvIndex = indiComprehensionLevel;
        }
        else
        {
            indiEnvIndex = Mathf.Min(indiWillingnessLevel, indiAffordablity);
        }
        imageControl = true;
    }
    public void addsubIWL(float n)
    {
        indiWillingnessLevel += n;
        if (indiWillingnessLevel <= indiComprehensionLevel && indiWillingnessLevel <= indiAffordablity)
        {
            indiEnvIndex = indiWillingnessLevel;
        }
        else
        {
            indiEnvIndex = Mathf.Min(indiComprehensionLevel, indiAffordablity);
        }
        imageControl = true;
    }
    public void addsubIA(float n)
    {
        indiAffordablity += n;
        if (indiAffordablity <= indiComprehensionLevel && indiAffordablity <= indiWillingnessLevel)
        {
            indiEnvIndex = indiAffordablity;
        }
        else
        {
            indiEnvIndex = Mathf.Min(indiComprehensionLevel, indiWillingnessLevel);
        }
        imageControl = true;
    }
    public void addsubECL(float n)
    {
        enteComprehensionLevel += n;
        if (enteComprehensionLevel <= enteWillingnessLevel && enteComprehensionLevel <= enteAffordablity)
        {
            enteEnvIndex = enteComprehensionLevel;
        }
        else
        {
            enteEnvIndex = Mathf.Min(enteWillingnessLevel, enteAffordablity);
        }
        imageControl = true;
    }
    public void addsubEWL(float n)
    {
        enteWillingnessLevel += n;
        if (enteWillingnessLevel <= enteComprehensionLevel && enteWillingnessLevel <= enteAffordablity)
        {
            enteEnvIndex = enteWillingnessLevel;
        }
        else
        {
            enteEnvIndex = Mathf.Min(enteComprehensionLevel, enteAffordablity);
        }
        imageControl = true;
    }
    public void addsubEA(float n)
    {
        enteAffordablity += n;
        if (enteAffordablity <= enteWillingnessLevel && enteAffordablity <= enteComprehensionLevel)
        {
            enteEnvIndex = enteAffordablity;
        }
        else
        {
            enteEnvIndex = Mathf.Min(enteWillingnessLevel, enteComprehensionLevel);
        }
        imageControl = true;
    }

    /* Function that tells other scenes of this script's variables */
    public static float giveToAnotherScene(int num)
    {
        if (num == 1)
        {
            return money;
        }
        else if(num == 2)
        {
            return indiEnvIndex;
        }
        else if (num == 3)
        {
            return enteEnvIndex;
        }
        else
        {
            return 0;
        }
    }

    /* Function that gets order informations and conducts order from other scripts */
    public void receiveOrder(int number, float time, float cost)
    {
        orderNumber = number;
        orderingTime = time;
        orderingCost = cost;
        orderConducting();
    }
    void orderConducting()
    {
        if (orderNumber == 1) { //Conduct order of TV ad by arranging fund and calling from BuyingController script
            // Funds are subtracted with no lower bound check, so money can go below zero.
            money -= orderingCost;
            for (int i = 0; i < buyingPeople.Length; i++)
            {
                buyingPeople[i].GetComponent<BuyingController>().switchCondition(1, orderingTime);
            }
        }
        else if (orderNumber == 2) { //Conduct order of flyers by arranging fund and calling from mediaController script
            money -= orderingCost;
            media.GetComponent<mediaController>().switchCondition(1,orderingTime);
        }
        else if (orderNumber == 3) { //Conduct order of notebooks by arranging fund and calling from stationerySwitching script
            money -= orderingCost;
            stationeries.GetComponent<stationerySwitching>().switchCondition(1, orderingTime);
        }
        else if (orderNumber == 4)
        {//Conduct order of shopping bags by arranging fund and calling from automobilesController script
            money -= orderingCost;
            cars.GetComponent<automobilesController>().switchCondition(1, orderingTime);
        }
        else if (orderNumber == 5)
        {//Conduct order of manners poster by arranging fund and calling from parkbehaviour script
            money -= orderingCost;
            for (int i = 0; i < parkKids.Length; i++)
            {
                parkKids[i].GetComponent<parkBehaviour>().switchCondition(1,orderingTime);
            }
        }
        else if (orderNumber == 6)
        {//Conduct order of free bottle station by arranging fund and calling from pedestriansController and garbageCreator scripts
            money -= orderingCost;
            for (int i = 0; i < pedestrians.Length; i++)
            {
                pedestrians[i].GetComponent<pedestriansController>().switchBottleCondition(1, orderingTime);
                pedestrians[i].GetComponent<pedestriansController>().switchUmbCondition(1, orderingTime);
            }
            for (int i = 0; i < freeer.Length; i++)
            {
                freeer[i].GetComponent<pedestriansController>().switchBottleCondition(1, orderingTime);
                freeer[i].GetComponent<pedestriansController>().switchUmbCondition(1, orderingTime);
            }
            garbageDisposalSite.GetComponent<garbageCreator>().changeSteps(1,orderingTime);
        }
        else if (orderNumber == 7)
        {//Conduct order of collecting box by arranging fund and calling from trashboxController script
            money -= orderingCost;
            trashbox.GetComponent<trashboxController>().switchBottleCondition(1, orderingTime);
            trashbox.GetComponent<trashboxController>().switchUmbrellaCondition(1, orderingTime);
            // Only the order costing 150 with a time of 4 also moves pedestrians to condition 3.
            if (orderingCost == 150 && orderingTime == 4)
            {
                for (int i = 0; i < pedestrians.Length; i++)
                {
                    pedestrians[i].GetComponent<pedestriansController>().switchBottleCondition(3, orderingTime);
                    pedestrians[i].GetComponent<pedestriansController>().switchUmbCondition(3, orderingTime);
                }
            }
        }
        // Re-arms the win and threshold checks for the next Update.
        indexControl = true;

    }
    /* Method to call values from select difficulty List script */
    public static void insertLevel(int receive) {
        // Static, so the level set from the menu scene survives into the main scene.
        level = receive;
    }

    /* Sets the starting funds by difficulty level */
    void setMainValues() {
        // Any level other than 1 to 3 leaves money at 0 from Start.
        if (level == 1) {
            money = 10000;
        }
        else if (level == 2) {

            money = 9000;

        }
        else if (level == 3) {
            money = 8000;
        }
    }
}
