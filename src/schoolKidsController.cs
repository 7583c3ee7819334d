/*
 * Moves a student with a NavMeshAgent from a random door point to a seat behind it and back,
 * driving an Animator and freezing its Rigidbody while seated. Update stops and sits the kid
 * whenever the agent is within 0.5 of its destination, and later sends it back out.
 * OnCollisionEnter reacts to door points by name, choosing a seat on the way in and the object
 * tagged home on the way out; touching home starts the next visit.
 */
using System;
using UnityEngine;

public class schoolKidsController : MonoBehaviour
{
    /// <summary>
    /// Every object tagged doorPoint, found once in Start; a door is picked from it at random for
    /// each visit.
    /// </summary>
    private GameObject[] targets; //GameObject to receive and store all obj tagged from doorpoint
    private GameObject[] sittingPoints; //1floor sit
    private GameObject[] sittingPoints3; // 3floor sit
    private int nextIndex; //Index for picking random target
    private UnityEngine.AI.NavMeshAgent agent;
    private Vector3 latestPos;
    private GameObject target;
    /// <summary>
    /// The door picked in Start; goToHome heads back to it on every visit.
    /// </summary>
    private GameObject secondTarget;
    private GameObject point; // obj to store sittingpoint
    private Rigidbody rb;
    private Animator anim;
    private int conditionLevel;
    private bool sitOrNot;

    //some booleans and variables to track time
    private bool firstSit;
    /// <summary>
    /// True from Start, or from reaching home, until goToHome; decides whether a door point leads
    /// to a seat or to home.
    /// </summary>
    private bool goingToSchool;
    private float time;
    private float sitTime;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        targets = GameObject.FindGameObjectsWithTag("doorPoint");
        // Random.Range with ints leaves out the upper bound, so any index of targets can come out;
        // an empty array makes this index fail.
        target = targets[UnityEngine.Random.Range(0, targets.Length)];
        secondTarget = target;
        sitOrNot = false;
        firstSit = true;
        goingToSchool = true;
        goToSeat();
        conditionLevel = 0;
        time = 0f;
        anim.SetInteger("legs", 1);
    }

    void Update()
    {
        time += Time.deltaTime;
        // LookAt takes a world position, so the point ahead of the kid keeps it facing its heading.
        transform.LookAt(transform.position + transform.forward);
        //stopInFrontOfTarget
        if (!agent.pathPending && agent.remainingDistance < 0.5f)
        {
            // Zero speed and frozen position and rotation hold the kid in place; the leaving
            // branch below restores speed 5 and clears the constraints.
            agent.speed = 0f;
            rb.constraints = RigidbodyConstraints.FreezeRotation |
                 RigidbodyConstraints.FreezePositionX |
                 RigidbodyConstraints.FreezePositionY |
                 RigidbodyConstraints.FreezePositionZ;
            SetToSit();
        }

        if (sitOrNot)
        {
            // The kid goes home 10 seconds after the first sit of a visit; sitTime is recorded once
            // a visit, as firstSit is set again only at home.
            if (time - sitTime > 10)
            {
                agent.speed = 5f;
                rb.constraints = RigidbodyConstraints.None;
                goToHome();
                sitOrNot = false;
                anim.SetInteger("legs", 1);
            }
            else
            {
                // Each seated frame within the 10 seconds schedules studying 3 seconds later,
                // which sets the arms animation and calls SetToSit again.
                Invoke("studying", 3);
            }
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        
        // Door points are told apart by object name, and each of the four doors has its own seat
        // tag.
        if (collision.gameObject.name == "doorPoint1")
        {
            // goingToSchool is false from goToHome until the kid is home, so on the way out every
            // door point sends the kid home instead.
            if (goingToSchool) {
                sittingPoints = GameObject.FindGameObjectsWithTag("schoolshit1");
                point = sittingPoints[UnityEngine.Random.Range(0, sittingPoints.Length)];
                agent.destination = point.transform.position;
                // Unlike the other doors, this block sits the kid only if the agent already
                // reports being within 0.1 of the new seat; otherwise the 0.5 check in Update sits
                // it on arrival.
                if (!agent.pathPending && agent.remainingDistance < 0.1f)
                {
                    agent.speed = 0f;
                    rb.constraints = RigidbodyConstraints.FreezeRotation |
                         RigidbodyConstraints.FreezePositionX |
                         RigidbodyConstraints.FreezePositionY |
                         RigidbodyConstraints.FreezePositionZ;
                    SetToSit();
                }
            }
            else
            {
                target = GameObject.FindGameObjectWithTag("home");
                agent.destination = target.transform.position;
            }
        }
        

        if (collision.gameObject.name == "doorPoint2")
        {
            if (goingToSchool)
            {
                sittingPoints = GameObject.FindGameObjectsWithTag("schoolshit2");
                point = sittingPoints[UnityEngine.Random.Range(0, sittingPoints.Length)];
                agent.destination = point.transform.position;
                // Sits at once only when the touched door object also carries this door's seat
                // tag; otherwise Update sits the kid on arrival.
                if (collision.gameObject.tag == "schoolshit2")
                {
                    print("2");
                    SetToSit();
                }
            }
            else
            {
                target = GameObject.FindGameObjectWithTag("home");
                agent.destination = target.transform.position;
            }
        }


        if (collision.gameObject.name == "doorPoint3")
        {
            if (goingToSchool)
            {
                sittingPoints = GameObject.FindGameObjectsWithTag("schoolshit3");
                point = sittingPoints[UnityEngine.Random.Range(0, sittingPoints.Length)];
                agent.destination = point.transform.position;
                if (collision.gameObject.tag == "schoolshit3")
                {
                    print("2");
                    SetToSit();
                }
            }
            else
            {
                target = GameObject.FindGameObjectWithTag("home");
                agent.destination = target.transform.position;
            }
        }

        if (collision.gameObject.name == "doorPoint4")
        {
            if (goingToSchool) {
                sittingPoints = GameObject.FindGameObjectsWithTag("schoolshit4");
                point = sittingPoints[UnityEngine.Random.Range(0, sittingPoints.Length)];
                agent.destination = point.transform.position;
                if (collision.gameObject.tag == "schoolshit4")
                {
                    print("2");
                    SetToSit();
                }
            }
            else
            {
                target = GameObject.FindGameObjectWithTag("home");
                agent.destination = target.transform.position;
            }
        }

        // Reaching home picks a new door and starts another visit, with its own seat and sitting
        // time.
        if (collision.gameObject.tag == "home")
        {
            goingToSchool = true;
            firstSit = true;
            target = targets[UnityEngine.Random.Range(0, targets.Length)];
            goToSeat();
        }
    }

    /// <summary>
    /// Repeated calls, from Update and studying, only set legs to 30 and sitOrNot to true again.
    /// </summary>
    void SetToSit()
    {
        anim.SetInteger("legs", 30);
        sitOrNot = true;
        if (firstSit)
        {
            sitTime = time;
            firstSit = false;
        }
    }

    void goToSeat() {
        // If the chosen door is inactive, only another random door is picked; the destination is
        // left as it was.
        if (target.activeSelf)
        {
            agent.destination = target.transform.position;
        }
        else
        {
            target = targets[UnityEngine.Random.Range(0, targets.Length)];
        }
    }
    void studying() {
        anim.SetInteger("arms", 22);
        SetToSit();
    }
    void goToHome() {
        goingToSchool = false;
        // Reactivates whatever target holds, clears goingToSchool so the next door point sends the
        // kid home, and heads for secondTarget rather than the door it came in by.
        target.SetActive(true);
        anim.SetInteger("legs", 1);
        anim.SetInteger("arms", 1);
        agent.destination = secondTarget.transform.position;
    }
    public void switchCondition(int num)
    {
        // pubGageController calls this with 1 when indiEnvIndex is exactly 30.
        conditionLevel = num;
    }
}
