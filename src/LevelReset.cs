using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Simple script to reset the level.
/// </summary>

public class LevelReset : MonoBehaviour, IPointerClickHandler
{
    // If you want to reset the level, just click this component.
    public void OnPointerClick(PointerEventData data)
    {
        // GetSceneAt(0) is the first currently loaded scene, not build index 0.
        SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
    }
}
