/*
 * Plays a looping arm animation: three seconds after start setHello sets arms to 16, then setHello
 * and setDuck invoke each other every two seconds, switching between 16 and 17.
 */
using UnityEngine;

public class teacherController : MonoBehaviour
{
    GameObject obj; //GameObject to store shoes obj
    UnityEngine.AI.NavMeshAgent agent;
    private Animator anim;
    private float time;
    void Start()
    {
        time = 0;
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        anim = GetComponent<Animator>();
        Invoke("setHello", 3);
    }

    void Update()
    {
        time = Time.deltaTime;
    }
    void setHello() {
        anim.SetInteger("arms", 16);
        Invoke("setDuck", 2f);
    }
    void setDuck() {
        anim.SetInteger("arms", 17);
        Invoke("setHello", 2f);
    }
}
