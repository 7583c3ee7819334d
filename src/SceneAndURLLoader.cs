/*
 * Loads a named scene after turning off the pause menu found among its children, or opens a URL
 * through the platform.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour
{
    private PauseMenu m_PauseMenu;

    private void Awake()
    {
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }

    public void SceneLoad(string sceneName)
    {
        // Requires a PauseMenu in the children, since Awake's lookup is not null-checked here.
        m_PauseMenu.MenuOff();
        SceneManager.LoadScene(sceneName);
    }
    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
}
