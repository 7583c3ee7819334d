/*
 * Cycles through six cameras, keeping only the current one active: the object named "MainCamera"
 * at index 0 and this object's first five children at 1 to 5. Index 6, the sixth child, is a
 * separate view that OnFScam and OffFScam swap in and out without moving current.
 */
using UnityEngine;

public class cameraSwitching : MonoBehaviour
{
    GameObject mainCam;                          //0
    /// <summary>
    /// Index 6 sits outside the 0 to 5 cycle of nextCam and previousCam.
    /// </summary>
    GameObject[] cameras = new GameObject[7];
    int current;

    // Start is called before the first frame update
    void Start()
    {
        current = 0;
        mainCam = GameObject.Find("MainCamera");
        cameras[0] = mainCam;
        cameras[1] = transform.GetChild(0).gameObject;
        cameras[2] = transform.GetChild(1).gameObject;
        cameras[3] = transform.GetChild(2).gameObject;
        cameras[4] = transform.GetChild(3).gameObject;
        cameras[5] = transform.GetChild(4).gameObject;
        cameras[6] = transform.GetChild(5).gameObject;

        for(int i = 1; i < cameras.Length - 1; i++){
            cameras[i].SetActive(false);
        }
    }

    public void nextCam(){
        cameras[current].SetActive(false);
        // Wraps around: from 5, nextCam goes to 0, and from 0, previousCam goes to 5.
        if(current != 5){
            current ++;
            cameras[current].SetActive(true);
        }else if(current ==5){
            current = 0;
            cameras[current].SetActive(true);
        }
    }

    public void previousCam(){
        cameras[current].SetActive(false);
        if(current != 0){
            current --;
            cameras[current].SetActive(true);
        }else if(current ==0){
            current = 5;
            cameras[current].SetActive(true);
        }
    }

    public void OnFScam(){
        cameras[current].SetActive(false);
        cameras[6].SetActive(true);
    }

    /// <summary>
    /// current is unchanged while index 6 shows, so the same camera comes back.
    /// </summary>
    public void OffFScam(){
        cameras[current].SetActive(true);
        cameras[6].SetActive(false);
    }
}
