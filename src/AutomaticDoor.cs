using UnityEngine;

public class AutomaticDoor : MonoBehaviour
{
    Animator animator;
    float time;
    // Start is called before the first frame update
    void Start()
    {
        time = 0;
        // The Animator with the Open parameter is on the parent object.
        animator = transform.parent.GetComponent<Animator>();
        animator.SetBool("Open", false);
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
    }

    private void OnTriggerEnter(Collider other)
    {
        animator.SetBool("Open", true);
    }

    /// <summary>
    /// The first exit closes the door even if another collider is still inside.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        animator.SetBool("Open", false);
    }
}
