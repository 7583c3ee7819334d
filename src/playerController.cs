/*
 * Moves the object with the arrow keys at speed units per second, scaled by Time.deltaTime so the
 * frame rate doesn't change the distance covered.
 */
using UnityEngine;

public class playerController : MonoBehaviour
{
    public float speed = 10f;

    void Update()
    {
        // Up and down move along the local right axis, with up going toward negative right, and
        // left and right move along forward; in this else-if chain only the first held key counts,
        // so there is no diagonal movement.
        if (Input.GetKey("up"))
        {
            transform.position -= transform.right * speed * Time.deltaTime;
        }
        else if (Input.GetKey("down"))
        {
            transform.position += transform.right * speed * Time.deltaTime;
        }
        else if (Input.GetKey("right"))
        {
            transform.position += transform.forward * speed * Time.deltaTime;
        }
        else if (Input.GetKey("left"))
        {
            transform.position -= transform.forward * speed * Time.deltaTime;
        }
    }
}
