using UnityEngine;

/// <summary>
/// The menu that SceneAndURLLoader finds on itself or a child.
/// </summary>
public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Hides the menu and lets time run again, so the next scene does not open paused.
    /// </summary>
    public void MenuOff()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1f;
    }
}
