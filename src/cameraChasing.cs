/*
 * Rotates a camera by mouse drag. Pressing the left button saves the camera's local Euler angles
 * and the cursor point. On each frame the button is held, the cursor movement since the last frame
 * is scaled per axis and added, and the angles are written back. DirectionChange flips reverse,
 * which turns the camera the other way.
 */
using UnityEngine;

public class cameraChasing : MonoBehaviour
{
    public Camera mainCamera;
    Vector2 newAngle = new Vector2(0, 0);
    public Vector2 rotationSpeed;
    Vector2 lastMousePosition;
    public bool reverse;

    void Update()
    {
        // Reloading the angles at each press lets a drag start from wherever the camera already
        // points.
        if(Input.GetMouseButtonDown(0)){
            newAngle = mainCamera.transform.localEulerAngles;
            lastMousePosition = Input.mousePosition;
        }else if(Input.GetMouseButton(0)){
            if(reverse == false)
            {
                    // Example: with rotationSpeed.y at 0.2, a drag 50 pixels to the right gives
                    // -50, so the yaw drops by 10 degrees.
                    newAngle.y += (lastMousePosition.x - Input.mousePosition.x) * rotationSpeed.y;
                    newAngle.x += (Input.mousePosition.y - lastMousePosition.y) * rotationSpeed.x;

                    // rotation operation = vertical(up&down) , horizontal(left&right)
                    mainCamera.transform.localEulerAngles = newAngle;
                    // Saving the cursor makes each frame add only its own step, not the whole drag
                    // again.
                    lastMousePosition = Input.mousePosition;
            }
            else if(reverse == true)
            {
                    // The reverse branch subtracts the same differences, so the same drag turns
                    // the camera the other way.
                    newAngle.y -= (lastMousePosition.x - Input.mousePosition.x) * rotationSpeed.y; 
                    newAngle.x -= (Input.mousePosition.y - lastMousePosition.y) * rotationSpeed.x;
                    mainCamera.transform.localEulerAngles = newAngle;
                    lastMousePosition = Input.mousePosition;
            }
        }
    }


    public void DirectionChange()
    {
        if(reverse == false)
        {
            reverse = true;
        }
        else
        {
            reverse = false;
        }
    }
}
