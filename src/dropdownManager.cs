/*
 * Turns the dropdown choice into a difficulty of 1 to 3, hands it to pubGageController, then loads
 * the Main scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class dropdownManager : MonoBehaviour
{
    public static int level; //Variables to pass to the global scene as a stage difficulty value

    [SerializeField]
    private Dropdown dropdownComponent;

    public void GetValue() {
        changeState();
        SceneManager.LoadScene("Main");
    }

    public void changeState() {
        // Dropdown indices 0, 1 and 2 give levels 1, 2 and 3; any other index keeps the previous
        // level.
        if (dropdownComponent.value == 0)
        {
            level = 1;
        }
        else if (dropdownComponent.value == 1)
        {
            level = 2;
        }
        else if (dropdownComponent.value == 2)
        {
            level = 3;
        }
        pubGageController.insertLevel(level);
    }

    public static int setterLevel() {
        return level;
    }

}
