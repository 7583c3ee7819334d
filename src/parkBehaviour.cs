/*
 * Drives a park visitor that picks one of four activities at random in Start and walks there with
 * a NavMeshAgent. It then reacts to collisions with the activity objects. Start must run first,
 * because it fills every scene reference by tag or child index and sets rand, and later collisions
 * and conductBehaviour read those fields. Collisions change the agent's destination, its speed and
 * the "legs" and "arms" animator integers, and delayed Invoke calls finish the sandbox and
 * football steps. switchCondition stores a racket choice and a time value and passes gauge changes
 * through reflectValues to the pubGageController on the canvas's second child; racketController
 * also decides which racket child appears at the racket.
 */
using UnityEngine;
using UnityEngine.AI;

public class parkBehaviour : MonoBehaviour
{
    GameObject canvasAttached;

    public GameObject sandbox;
    public GameObject running;
    public GameObject football;
    public GameObject racket;

    GameObject geRa;//유전자변형 옵젝
    GameObject eRa;// 친환경 옵젝

    GameObject ball;
    GameObject unvisibleWall;

    GameObject target;
    GameObject[] targets;

    GameObject sandIN;
    GameObject sandIN2;

    NavMeshAgent agent;
    Animator anim;
    Animator racketAnim;
    Rigidbody rb;

    float time;

    float requiredTime;

    int racketController;
    bool ballController;
    bool runController;

    int rand;

    [SerializeField]
    GameObject phone;

    // Start is called before the first frame update
    void Start()
    {
        time = 0f;
        // canvasAttached is the second child of the object tagged "canvas"; reflectValues fetches
        // pubGageController from it, so that child must carry the component.
        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;

        ballController = false;
        racketController = 0;

        requiredTime = 0f;
        runController = false;

        // geRa and eRa are taken by child index, so the prefab must keep them as its first two
        // children; only geRa is hidden here, and eRa keeps its scene state.
        geRa = transform.GetChild(0).gameObject;
        eRa = transform.GetChild(1).gameObject;

        geRa.SetActive(false);

        phone.SetActive(false);

        rb = GetComponent<Rigidbody>();

        anim = gameObject.GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();

        sandbox = GameObject.FindWithTag("sandbox");
        running = GameObject.FindWithTag("runPoint");
        football = GameObject.FindWithTag("football");
        racket = GameObject.FindWithTag("racket");
        sandIN = sandbox.transform.GetChild(0).gameObject;
        sandIN2 = sandbox.transform.GetChild(1).gameObject;
        ball = GameObject.FindWithTag("ball");
        unvisibleWall = football.transform.GetChild(0).gameObject;

        anim.SetInteger("legs", 1);
        anim.SetInteger("arms", 1);

        // rand is drawn once, so the visitor keeps one activity for its whole life; later runPoint
        // collisions reuse it through conductBehaviour.
        rand = decideBahaviour();
        conductBehaviour();
    }

    // Update is called once per frame
    void Update()
    {
        if (ballController)
        {
            // Once the football has been touched, the destination is reset to the ball's position
            // every frame.
            agent.destination = ball.transform.position;
        }
        time += Time.deltaTime;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "sandbox")
        {
            // Integer Random.Range excludes its upper bound, so 0 or 1 is drawn with even odds
            // between the two sand spots.
            if (Random.Range(0, 2) == 0)
            {
                agent.destination = sandIN.transform.position;
            }
            else
            {
                agent.destination = sandIN2.transform.position;
            }
            // dig runs 5 seconds later, giving the agent time to walk to the sand spot before the
            // digging pose is set.
            Invoke("dig", 5f);
        }
        if (collision.gameObject.tag == "runPoint")
        {
            // Draws child index 0 to 3, so the run point needs at least four children; this first
            // hit also raises the speed to 5 and sets legs to 2.
            int randomIndex = Random.Range(0, 4);
            agent.speed = 5f;
            anim.SetInteger("legs", 2);
            target = running.transform.GetChild(randomIndex).gameObject;
            // With rand 2 this moves to the chosen child; with any other rand, conductBehaviour
            // sends the agent back to that activity's object instead.
            conductBehaviour();
        }
        // runPoint2 picks another of the same four children but keeps the speed and legs value
        // that are already set.
        if (collision.gameObject.tag == "runPoint2")
        {
            int randomIndex2 = Random.Range(0, 4);
            target = running.transform.GetChild(randomIndex2).gameObject;
            conductBehaviour();
        }
        if (collision.gameObject.name == "football")
        {
            agent.speed = 8f;
            // Setting ballController hands destination control to Update, which then chases the
            // ball at speed 8.
            ballController = true;
            Invoke("setWall", 5f);
        }
        if (collision.gameObject.name == "racket")
        {
            // Choice 1 shows eRa and hides geRa; any other value, including the initial 0, shows
            // geRa and leaves eRa as it was.
            if (racketController == 1)
            {
                geRa.SetActive(false);
                eRa.SetActive(true);
            }
            else
            {
                geRa.SetActive(true);
            }
            anim.SetInteger("arms", 15);
            anim.SetInteger("legs", 5);
        }
    }

    void dig()
    {
        anim.SetInteger("legs", 30);
        anim.SetInteger("arms", 34);
    }

    void setWall()
    {
        unvisibleWall.SetActive(true);
    }

    /// <summary>
    /// Integer Range(1, 5) returns 1 to 4, one value for each branch of conductBehaviour.
    /// </summary>
    int decideBahaviour()
    {
        // 1번 모래 놀이, 2번 달리기, 3번 풋볼 4번 랙켓
        return Random.Range(1, 5);
    }

    void conductBehaviour()
    {
        if (rand == 1)
        {
            agent.destination = sandbox.transform.position;
        }
        else if (rand == 2)
        {
            // target is set to the run point itself only on the first call; later calls keep the
            // child chosen in OnCollisionEnter.
            if (!runController)
            {
                target = running;
                runController = true;
            }
            agent.destination = target.transform.position;
        }
        else if (rand == 3)
        {
            agent.destination = football.transform.position;
        }
        else if (rand == 4)
        {
            agent.destination = racket.transform.position;
        }
        else
        {
            agent.speed = 0f;
        }
    }

    /// <summary>
    /// num is the racket choice and orderingTime selects the gauge amounts in reflectValues.
    /// </summary>
    public void switchCondition(int num, float orderingTime)
    {
        // The gauges change at once, but the racket swap only shows at the visitor's next racket
        // collision.
        racketController = num;
        requiredTime = orderingTime;
        reflectValues();
    }

    public void switchCondition(int num)
    {
        // nothing
    }

    public void reflectValues()
    {
        // Only choice 1 changes the gauges, and requiredTime must equal 10, 8 or 6 exactly; any
        // other time adds four zeros. For example, switchCondition(1, 8f) adds 0.5, 0.3, 0.2 and
        // 0.2 to ICL, IWL, EWL and EA.
        if (racketController == 1)
        {
            float iCL = 0f;
            float iWL = 0f;
            float eWL = 0f;
            float eA = 0f;

            if (requiredTime == 10f)
            {
                iCL = 0.1f;
                iWL = 0.1f;
                eWL = 0.3f;
                eA = 0.3f;
            }
            else if (requiredTime == 8f)
            {
                iCL = 0.5f;
                iWL = 0.3f;
                eWL = 0.2f;
                eA = 0.2f;
            }
            else if (requiredTime == 6f)
            {
                iCL = 0.6f;
                iWL = 0.4f;
                eWL = 0.6f;
                eA = 0.6f;
            }
            canvasAttached.GetComponent<pubGageController>().addsubICL(iCL);
            canvasAttached.GetComponent<pubGageController>().addsubIWL(iWL);
            canvasAttached.GetComponent<pubGageController>().addsubEWL(eWL);
            canvasAttached.GetComponent<pubGageController>().addsubEA(eA);
        }
    }
}
