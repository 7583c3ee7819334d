using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Diner that walks to a random "sit" seat, eats for 20 seconds, then leaves for "home" and is
/// destroyed there.
/// </summary>
public class eatingAtRestaurant : MonoBehaviour
{
    GameObject[] targets;
    public GameObject aim;
    Rigidbody rb;
    Animator anim;
    NavMeshAgent agent;
    GameObject target;
    int eatingCondition;
    int nextIndex = 0;
    Vector3 aimTar;
    Vector3 latestPos;
    GameObject canvasAttached;
    GameObject papercut;

    float time = 0;
    float waitStart = 0;

    bool sitOrNot = false;
    bool goingHome = false;
    bool once = true;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        targets = GameObject.FindGameObjectsWithTag("sit");
        // At least one "sit" object must exist, or this index is out of range.
        target = targets[Random.Range(0, targets.Length)];
        canvasAttached = GameObject.FindGameObjectWithTag("canvas").transform.GetChild(1).gameObject;
        papercut = transform.GetChild(2).gameObject;
        sitOrNot = false;
        goingHome = false;
        once = true;
        goToSeat();
        time = 0;
        eatingCondition = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
        time += Time.deltaTime;
        Ray ray = new Ray(transform.position, transform.forward);
        Debug.DrawRay(ray.origin, ray.direction*10f);
        // LookAt takes a world point, so the point ahead of the diner keeps it facing its heading.
        transform.LookAt(transform.position + transform.forward);
        float diff = time - waitStart;
        if(sitOrNot){
            // waitStart is set when the diner sits, so this leaves 20 seconds after sitting; once
            // then blocks sitting again.
            if(diff > 20)
            {   
                once = false;
                goToHome();
                sitOrNot = false;
            }   
        }else{
            // A diner who has not sat within 15 seconds walks to a newly drawn seat; waitStart
            // restarts the wait. One heading home keeps its way.
            if(diff > 15 && !goingHome){
                target = targets[Random.Range(0, targets.Length)];
                goToSeat();
                waitStart = time;
            }
            anim.SetInteger("legs", 1);
            anim.SetInteger("arms", 1);
        }
    }

    private void OnCollisionEnter(Collision collision) {
        //착석할 수 있는 장소에 도달했을 시
        if(collision.gameObject.Equals(target) && once){
            anim.SetInteger("legs", 30);
            anim.SetInteger("arms", 5);
            waitStart = time;
            sitOrNot = true;
            rb.constraints = RigidbodyConstraints.FreezeAll;

            // Eating starts 10 seconds and drinking 20 seconds after sitting; drinking lines up
            // with the leave timer.
            Invoke("eatVegetables", 10f);
            Invoke("drinking", 20f);
        }
        if(collision.gameObject.tag == "home"){
            Destroy(this.gameObject);
        }
        // Bumping another "people" object picks a new seat, but not once heading home.
        if(collision.gameObject.tag == "people" && !goingHome){
            target = targets[Random.Range(0, targets.Length)];
            goToSeat();
        }
    }

    void goToSeat(){
        // An inactive seat is only swapped, not walked to; the new one is used on the next call.
        if(target.activeSelf){
            agent.destination = target.transform.position;
        }else
            target = targets[Random.Range(0, targets.Length)];
    }

    void eatVegetables(){
        anim.SetInteger("arms", 30);
    }

    void drinking(){
        anim.SetInteger("arms", 31);
    }

    void goToHome(){
        anim.SetInteger("legs", 1);
        anim.SetInteger("arms", 1);
        goingHome = true;
        sitOrNot = false;
        target = GameObject.FindGameObjectWithTag("home");
        agent.destination = target.transform.position;
        // Only level 2 shows papercut, and only for diners who leave after it was set.
        if(eatingCondition == 2)
            papercut.SetActive(true);
    }

    public void switchCondition(int num){
        eatingCondition = num;
        reflectValues();
    }
    
    
    public void reflectValues(){
        if(eatingCondition == 2){
            canvasAttached.GetComponent<pubGageController>().addsubICL(0.1f);   
            canvasAttached.GetComponent<pubGageController>().addsubEA(-0.1f); 
        }
    }
}
