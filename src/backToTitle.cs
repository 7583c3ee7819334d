/*
 * Loads the scene named Title whenever goTitle is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backToTitle : MonoBehaviour
{
    public void goTitle() {
        SceneManager.LoadScene("Title");
    }
}
