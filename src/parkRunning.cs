/*
 * Sends a jogger between the objects tagged "runPoint2". Start heads for the first one found, and
 * each collision with such a point picks another one at random, at speed 10 with legs set to 2.
 * Start also hides the phone and both racket children, which are looked up by exact name and so
 * must exist under those names.
 */
using UnityEngine;
using UnityEngine.AI;

public class parkRunning : MonoBehaviour
{
    GameObject running;
    NavMeshAgent agent;
    Animator anim;
    Rigidbody rb;
    GameObject target;
    GameObject[] targets;

    GameObject geRa;
    GameObject eRa;

    [SerializeField]
    GameObject phone;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        anim = gameObject.GetComponent<Animator>();
        anim.SetInteger("arms", 1);
        anim.SetInteger("legs", 1);
        agent = GetComponent<NavMeshAgent>();
        // The point list is fixed in Start, so runPoint2 objects created later are never chosen.
        targets = GameObject.FindGameObjectsWithTag("runPoint2");
        agent.destination = targets[0].transform.position;

        geRa = transform.Find("GeneRacket").gameObject;
        eRa = transform.Find("EcoRacket").gameObject;
        geRa.SetActive(false);
        eRa.SetActive(false);

        phone.SetActive(false);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "runPoint2")
        {
            int randomIndex = Random.Range(0, 7);
            agent.speed = 10f;
            anim.SetInteger("legs", 2);
            target = targets[randomIndex];
            agent.destination = targets[randomIndex].transform.position;
        }
    }
}
