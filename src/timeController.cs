using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class timeController : MonoBehaviour
{
    public GameObject display; //Script to display the evaluation screen is linked in the object.
    public GameObject original; //Objects to be attached to the display object
    public GameObject slider1; //The plugin objects are for displaying evaluation screens by level.
    public GameObject slider2; //The plugin objects are for displaying evaluation screens by level.
    public GameObject slider3; //The plugin objects are for displaying evaluation screens by level.

    private float time; //time variable
    private float dayStart; //time variable
    private int secondsOfDay; //time variable
    private int days; //time variable
    private int weeks; //time variable
    private bool dayCountable; //time-based bool variable
    private TextMeshProUGUI timeText; //Variable to store time on the screen
    private TextMeshProUGUI timeText2; //Variable to store time on the screen
    private GameObject cameras; //Camera for main camera

    private GameObject canvasAttached; //Object to which the main script is attached
    private static int level; //Variables to receive difficulty
    private float money; //To store possessed values from other scripts
    private float minus; //To store possessed values from other scripts

    void Start()
    {
        dayCountable = true;
        time = 0f;
        dayStart = 0f;
        secondsOfDay = 0;
        days = 0;
        weeks = 0;
        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
        timeText = transform.GetChild(1).gameObject.GetComponent<TextMeshProUGUI>();
        timeText2 = transform.GetChild(2).gameObject.GetComponent<TextMeshProUGUI>();
        cameras = GameObject.FindGameObjectWithTag("MainCamera");
        original.SetActive(false);
        getterLevel();
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
           Application.Quit();
        }
        time += Time.deltaTime;
        // A day lasts 17 whole seconds; dayCountable keeps the day from being counted more than
        // once while secondsOfDay stays 17.
        if (secondsOfDay == 17)
        {
            if (dayCountable)
            {
                dayStart = time;
                days += 1;
                dayCountable = false;
            }
        }
        else
        {
            dayCountable = true;
        }

        // secondsOfDay counts whole seconds since the last day change; after dayStart is reset, it
        // drops back to 0.
        secondsOfDay = (int)time - (int)dayStart;
        switchWeek();
        displayDaytime();
    }

    
    void displayDaytime()
    {
        timeText.text = days.ToString();
        timeText2.text = weeks.ToString();
    }

    void switchWeek() {
        // After 7 days the week advances and the game pauses with timeScale 0 for the evaluation
        // screen.
        if (days == 7)
        {
            days = 0;
            weeks += 1;
            Time.timeScale = 0;
            cameras.GetComponent<cameraSwitching>().OnFScam();
            callSliders();
        }
        // Reaching the sixth week loads the Failed scene, with time running again so that the
        // next game does not start paused.
        if (weeks == 6) {
            Time.timeScale = 1;
            SceneManager.LoadScene("Failed");
        }
    }

    /* Receive the difficulty level and pass it to pubIndex */
    public static void getterLevel()
    {
        // Copies the menu level into this class and into the score script.
        pubGageController.insertLevel(level = dropdownManager.setterLevel());
    }

    void callSliders() {
        GetComponent<AudioSource>().Play();
        original.SetActive(true);
            display.GetComponent<conditionValues>().updateValues();
        if (level == 1)
        {
            slider1.SetActive(true);
            slider2.SetActive(false);
            slider3.SetActive(false);
        }
        else if (level == 2) {
            slider1.SetActive(false);
            slider2.SetActive(true);
            slider3.SetActive(false);
        }
        if (level == 3)
        {
            slider1.SetActive(false);
            slider2.SetActive(false);
            slider3.SetActive(true); 
        }
    }

    public void byeSliders() {
        money = display.GetComponent<conditionValues>().mReturn();
        minus = display.GetComponent<conditionValues>().iReturn();
        // The evaluation screen closes only when money is greater than minus; the timescale is not
        // restored here.
        if (money > minus) { 
            original.SetActive(false);
        }

    }
}
