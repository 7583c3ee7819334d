/*
 * Walks a pedestrian between "Jork" waypoints with a NavMeshAgent and interrupts the walk with
 * timed phone calls, vending-machine stops and detours to "spaceTarget" points. The condition
 * flag, together with stopTime, decides in Update when the default walking speed and pose come
 * back. The public switch methods set the phone, umbrella or bottle condition together with a time
 * value, and each applies its gauge amounts at once to the pubGageController on the canvas's
 * second child. The umbrella switch also redraws the umbrella, while bottle props only appear at
 * the next vending stop.
 */
using UnityEngine;

using UnityEngine.AI;

public class pedestriansController : MonoBehaviour
{
    /// <summary>
    /// Start replaces this 17-slot array with whatever FindGameObjectsWithTag returns, so its
    /// length follows the scene.
    /// </summary>
    GameObject[] targets = new GameObject[17];
    int nextIndex;

    int phoneCondition;
    int umbCondition;
    int bottleCondition;

    NavMeshAgent agent;

    Vector3 latestPos;
    Animator anim;
    Rigidbody rb;

    [SerializeField]
    GameObject phone;

    bool condition;

    float time;
    float stopTime;

    float requiredTime;

    GameObject canvasAttached;
    GameObject[] spaceTarget;

    [SerializeField]
    Material blue;

    [SerializeField]
    GameObject plaBottle1;
    [SerializeField]
    GameObject plaBottle2;
    [SerializeField]
    GameObject plaBottle3;

    [SerializeField]
    GameObject umb1;
    [SerializeField]
    GameObject umb2;

    // Start is called before the first frame update
    void Start()
    {
        time = 0f;
        phoneCondition = 0;
        umbCondition = 0;
        bottleCondition = 0;
        condition = true;

        requiredTime = 0f;

        phone.SetActive(false);

        // The bottles are found by name, but the umbrellas are taken as children 2 and 3 by index,
        // so the prefab's child order matters.
        plaBottle1 = transform.Find("plaBottle1").gameObject;
        plaBottle2 = transform.Find("plaBottle2").gameObject;
        plaBottle3 = transform.Find("plaBottle3").gameObject;

        umb1 = transform.GetChild(2).gameObject;
        umb2 = transform.GetChild(3).gameObject;

        rb = GetComponent<Rigidbody>();
        anim = gameObject.GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();

        targets = GameObject.FindGameObjectsWithTag("Jork");
        nextIndex = 0;
        // The first destination is the first "Jork" object in the order the find returns.
        agent.destination = targets[nextIndex].transform.position;

        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;

        // Every 20 seconds, from the 10th, the pedestrian stops to phone; Update resumes walking 10
        // seconds after the call began.
        InvokeRepeating("phoneCalling", 10f, 20f);

        // Start draws the umbrella for umbCondition 0; switchUmbCondition draws it again for the
        // new condition.
        putOnUmbrella();
    }

    void Update()
    {
        time += Time.deltaTime;
        transform.LookAt(transform.position + transform.forward);

        // stopTime is the time of the last stop, so walking resumes once more than 10 seconds have
        // passed since it.
        if (time - stopTime > 10f)
        {
            condition = true;
        }
        // While condition holds this resets speed and animation every frame, which cuts a stop
        // short unless condition is false.
        if (condition)
        {
            phone.SetActive(false);
            agent.speed = 10f;
            anim.SetInteger("legs", 1);
            anim.SetInteger("arms", 1);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Jork")
        {
            // Any waypoint can be drawn, including the one just reached.
            nextIndex = Random.Range(0, targets.Length);
            agent.destination = targets[nextIndex].transform.position;
        }
        // Range(0, 4) < 2 holds for 0 or 1, so half of the vending-machine hits stop the
        // pedestrian.
        if (collision.gameObject.tag == "vendingMachine" && Random.Range(0, 4) < 2)
        {
            agent.speed = 0f;
            anim.SetInteger("arms", 10);
            // The stop holds like a call until goBackYourWay.
            stopTime = time;
            condition = false;
            // The bottle appears after 5 seconds, and one second later goBackYourWay restores
            // walking and sets a new destination.
            Invoke("putOnBottle", 5f);
            Invoke("goBackYourWay", 6f);
        }
        if (collision.gameObject.tag == "comeToSpace")
        {
            spaceTarget = GameObject.FindGameObjectsWithTag("spaceTarget");
            agent.destination = spaceTarget[Random.Range(0, spaceTarget.Length)].transform.position;
            // condition is left untouched during the detour, so Update keeps the speed at 10 until
            // goBackYourWay fires 20 seconds later.
            Invoke("goBackYourWay", 20f);
        }

    }

    /// <summary>
    /// Only phoneCondition 2 clears condition, so under any other condition the next Update hides
    /// the phone and restores speed; under 2 the phone also turns blue and the stop lasts until 10
    /// seconds after stopTime.
    /// </summary>
    void phoneCalling()
    {
        stopTime = time;
        phone.SetActive(true);
        if (phoneCondition == 2)
        {
            condition = false;
            phone.GetComponent<Renderer>().material = blue;
        }

        agent.speed = 0f;
        anim.SetInteger("arms", 8);
        anim.SetInteger("legs", 5);
    }

    void putOnBottle()
    {
        // The bottle shown matches the current bottleCondition: 1 replaces plaBottle1 with
        // plaBottle2, 2 replaces plaBottle2 with plaBottle3, and any other value shows plaBottle3.
        if (bottleCondition == 0)
        {
            plaBottle1.SetActive(true);
        }
        else if (bottleCondition == 1)
        {
            plaBottle1.SetActive(false);
            plaBottle2.SetActive(true);
        }
        else if (bottleCondition == 2)
        {
            plaBottle2.SetActive(false);
            plaBottle3.SetActive(true);
        }
        else
        {
            plaBottle3.SetActive(true);
        }
    }
    void putOnUmbrella()
    {
        // Each call rolls again: conditions 0 and 1 show their umbrella with a 1 in 4 chance,
        // condition 2 with a 1 in 2 chance, and any other condition draws nothing.
        if (umbCondition == 0 && Random.Range(0, 4) < 1)
        {
            umb1.SetActive(true);
        }
        if (umbCondition == 1 && Random.Range(0, 4) < 1)
        {
            umb1.SetActive(false);
            umb2.SetActive(true);
        }
        if (umbCondition == 2 && Random.Range(0, 4) < 2)
        {
            umb1.SetActive(false);
            umb2.SetActive(true);
        }
    }

    void goBackYourWay()
    {
        condition = true;
        agent.speed = 10f;
        anim.SetInteger("legs", 1);
        anim.SetInteger("arms", 1);
        // Heads for the fifth object from the end of targets, in the order the find gave in Start;
        // this needs at least five "Jork" objects.
        agent.destination = targets[targets.Length - 5].transform.position;

    }
    public void switchPhoneCondition(int num, float orderingTime)
    {
        // The gauges change at once; the blue phone and the held call appear from the next
        // phoneCalling.
        phoneCondition = num;
        requiredTime = orderingTime;
        reflectPhoneValues();
    }

    public void switchPhoneCondition(int num)
    {
        //nothing
    }

    public void switchUmbCondition(int num)
    {
        //nothing
    }
    public void switchBottleCondition(int num)
    {
        //nothing
    }

    public void switchUmbCondition(int num, float orderingTime)
    {
        umbCondition = num;
        requiredTime = orderingTime;
        // The gauge amounts are applied before the umbrella roll, so they change whether or not an
        // umbrella appears.
        reflectUmbValues();
        putOnUmbrella();
    }
    public void switchBottleCondition(int num, float orderingTime)
    {
        bottleCondition = num;
        requiredTime = orderingTime;
        reflectBottleValues();
    }

    public void reflectPhoneValues()
    {
        if (phoneCondition == 2)
        {
            canvasAttached.GetComponent<pubGageController>().addsubICL(0.2f);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(0.1f);
            canvasAttached.GetComponent<pubGageController>().addsubEWL(0.1f);
        }
    }
    public void reflectBottleValues()
    {
        if (bottleCondition == 1)
        {
            float iCL = 0f;
            float iWL = 0f;
            float eA = 0f;
            // requiredTime must equal 10, 7 or 4 exactly; any other time adds zeros. For example,
            // switchBottleCondition(1, 7f) adds 0.15, 0.15 and 0.1 to ICL, IWL and EA.
            if (requiredTime == 10f)
            {
                iCL = 0.1f;
                iWL = 0.1f;
                eA = 0.05f;
            }
            else if (requiredTime == 7f)
            {
                iCL = 0.15f;
                iWL = 0.15f;
                eA = 0.1f;
            }
            else if (requiredTime == 4f)
            {
                iCL = 0.2f;
                iWL = 0.2f;
                eA = 0.15f;
            }
            canvasAttached.GetComponent<pubGageController>().addsubICL(iCL);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(iWL);
            canvasAttached.GetComponent<pubGageController>().addsubEA(eA);
        }
        if (bottleCondition == 2)
        {
            canvasAttached.GetComponent<pubGageController>().addsubICL(0.1f);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(0.1f);
            canvasAttached.GetComponent<pubGageController>().addsubECL(0.1f);
            canvasAttached.GetComponent<pubGageController>().addsubEWL(0.1f);
        }
        if (bottleCondition == 3)
        {
            canvasAttached.GetComponent<pubGageController>().addsubICL(0.1f);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(0.1f);
        }
    }

    public void reflectUmbValues()
    {
        // Only condition 1 reads requiredTime, with the same exact 10, 7 and 4 matching;
        // conditions 2 and 3 add fixed amounts.
        if (umbCondition == 1)
        {
            float iCL = 0f;
            float eA = 0f;
            if (requiredTime == 10f)
            {
                iCL = 0.1f;
                eA = 0.1f;
            }
            else if (requiredTime == 7f)
            {
                iCL = 0.15f;
                eA = 0.15f;
            }
            else if (requiredTime == 4f)
            {
                iCL = 0.2f;
                eA = 0.2f;
            }
            canvasAttached.GetComponent<pubGageController>().addsubICL(iCL);
            canvasAttached.GetComponent<pubGageController>().addsubEA(eA);
        }
        if (umbCondition == 2)
        {
            canvasAttached.GetComponent<pubGageController>().addsubICL(0.1f);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(0.1f);
        }
        if (umbCondition == 3)
        {
            canvasAttached.GetComponent<pubGageController>().addsubICL(0.1f);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(0.1f);
            canvasAttached.GetComponent<pubGageController>().addsubEWL(0.1f);
        }
    }


}
