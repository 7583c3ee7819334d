using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the game as the host does: its scenes, its commands, its frames.
/// </summary>
static class Play
{
    /// <summary>
    /// Title, with time running and no input held.
    /// </summary>
    public static void Title()
    {
        Time.timeScale = 1f;
        Input.keys.Clear();
        Input.mouseHeld = false;
        Host.Start();
    }

    /// <summary>
    /// Main at the level of the dropdown's entry, after its first frame.
    /// </summary>
    public static void Game(int entry)
    {
        Title();
        Do("set Dropdown " + entry, "call StartButton GetValue", "wait 0.02");
    }

    /// <summary>
    /// Brings the corporate and the citizen index to these values through the six levels, then
    /// lets the score check them as after an order.
    /// </summary>
    public static void Indices(float ente, float indi)
    {
        Do("call gauges addsubECL " + ente, "call gauges addsubEWL " + ente, "call gauges addsubEA " + ente,
            "call gauges addsubICL " + indi, "call gauges addsubIWL " + indi, "call gauges addsubIA " + (indi - 50),
            "call gauges receiveOrder 0", "wait 0.02");
    }

    public static pubGageController Gage
    {
        get { return Get<pubGageController>("gauges"); }
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Execute(command);
        }
    }

    public static GameObject Find(string path)
    {
        return Host.Find(path);
    }

    public static T Get<T>(string path)
    {
        return Host.Find(path).GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Get<TextMeshProUGUI>(path).text;
    }

    public static bool On(string path)
    {
        return Host.Find(path).activeInHierarchy;
    }

    public static string Scene
    {
        get { return SceneManager.GetSceneAt(0).name; }
    }
}
