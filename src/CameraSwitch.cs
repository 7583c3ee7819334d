/*
 * Keeps exactly one object from the list active at a time and shows the active object's name in a
 * text label, moving to the next object each time NextCamera is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;
    public Text text;

    int m_CurrentActiveObject;

    void OnEnable()
    {
        text.text = objects[m_CurrentActiveObject].name;
    }

    public void NextCamera()
    {
        // Wraps back to index 0 after the last entry: with 3 objects, index 2 goes to 0.
        var nextActiveObject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextActiveObject);
        }

        m_CurrentActiveObject = nextActiveObject;
        text.text = objects[m_CurrentActiveObject].name;
    }
}
