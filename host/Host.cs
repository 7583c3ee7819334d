/*
 * Drives the game from text commands with no player present: Start registers the scene builders
 * and loads the title scene, and Execute turns each command line into frames, UI value changes,
 * reflective calls, held keys, mouse drags, trigger or collision messages, or a printed dump of
 * the objects. Game time moves only through PlayerLoop.RunFrame, always with the fixed 0.02 s
 * step, either from Run or from Drag's three frames. The input commands set the shared Input state
 * (keys, mousePosition, mouseHeld) before running the frames that should see it, and clear it
 * afterwards.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The part of the engine that loads scenes, runs frames and passes on the player's commands.
/// </summary>
public static class Host
{
    /// <summary>
    /// A frame's length in unscaled seconds.
    /// </summary>
    public const float frame = 0.02f;

    public static void Start()
    {
        // Registering first fills SceneManager.builders, so the name "Title" has a builder when it
        // is loaded.
        Scenes.Register();
        PlayerLoop.Load("Title");
    }

    /// <summary>
    /// Runs one command: wait, set, call, key, drag, touch, show or seed.
    /// </summary>
    public static void Execute(string line)
    {
        // Runs of spaces count as one separator. Blank lines and lines whose first word starts
        // with "#" do nothing. A command given too few words throws IndexOutOfRangeException from
        // the words array, not the ArgumentException below.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        switch (words[0])
        {
            case "wait":
                // For example, "wait 1" runs 50 frames; see Run for how seconds become frames.
                Run(Number(words[1]));
                break;
            case "set":
                Set(Find(words[1]), words[2]);
                break;
            case "call":
                // The words after the method name are joined back with single spaces into one
                // argument, so "call Panel Say hello   world" passes "hello world". One frame then
                // runs after the call.
                Call(Find(words[1]), words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                Run(frame);
                break;
            case "key":
                // The key stays in Input.keys for the frames of the given duration and is then
                // removed.
                Input.keys.Add(words[1]);
                Run(Number(words[2]));
                Input.keys.Remove(words[1]);
                break;
            case "drag":
                Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "touch":
                Touch(Find(words[1]), Find(words[2]), words[3]);
                Run(frame);
                break;
            case "show":
                Show(words.Length > 1 ? Find(words[1]).transform : null);
                break;
            case "seed":
                UnityEngine.Random.InitState(int.Parse(words[1]));
                break;
            default:
                throw new ArgumentException("no command " + words[0]);
        }
    }

    /// <summary>
    /// Runs frames for that many seconds.
    /// </summary>
    public static void Run(float seconds)
    {
        // Seconds become the nearest whole number of frames: 1 gives 50 frames, and 0.025 gives
        // 1.25 and so 1 frame. Zero, negative or very short durations run no frames.
        for (int i = (int)Math.Round(seconds / frame); i > 0; i--)
        {
            PlayerLoop.RunFrame(frame);
        }
    }

    /// <summary>
    /// Object names joined by '/': the first is the first object of the active scene with that
    /// name, active or not; each further name is a child of the one before.
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        Transform found = null;
        // Roots are searched in order. Because ?? skips the call once found is set, the first root
        // holding a match wins. Only the scene at index 0 is searched.
        foreach (GameObject root in SceneManager.GetSceneAt(0).GetRootGameObjects())
        {
            found = found ?? Search(root.transform, names[0]);
        }
        for (int i = 1; found != null && i < names.Length; i++)
        {
            // Each later name is a Transform.Find on the previous match. A missing step leaves
            // found null, which ends the loop and throws below.
            found = found.Find(names[i]);
        }
        if (found == null)
        {
            throw new ArgumentException("no object " + path);
        }
        return found.gameObject;
    }

    static Transform Search(Transform t, string name)
    {
        // The search is depth-first, checking the node before its children and ignoring active
        // state, so the first match in that order is returned.
        Transform found = t.name == name ? t : null;
        for (int i = 0; found == null && i < t.childCount; i++)
        {
            found = Search(t.GetChild(i), name);
        }
        return found;
    }

    static float Number(string word)
    {
        // The invariant culture makes "0.5" parse the same whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Set(GameObject go, string value)
    {
        // A Slider takes precedence; any other object is treated as a Dropdown, whose value is an
        // int index.
        Slider slider = go.GetComponent<Slider>();
        if (slider != null)
        {
            slider.value = Number(value);
        }
        else
        {
            go.GetComponent<Dropdown>().value = int.Parse(value);
        }
    }

    /// <summary>
    /// A button's click: the public method of the component that has it, the argument converted
    /// to its first parameter, other parameters null.
    /// </summary>
    static void Call(GameObject go, string methodName, string argument)
    {
        foreach (Component component in go.GetComponents<Component>())
        {
            // Every public method of the component's type counts, inherited and static ones
            // included. Among same-named overloads, the one with the fewest parameters is chosen,
            // and components are tried in the order GetComponents returns them.
            MethodInfo method = component.GetType().GetMethods()
                .Where(m => m.Name == methodName)
                .OrderBy(m => m.GetParameters().Length)
                .FirstOrDefault();
            if (method == null)
            {
                continue;
            }
            ParameterInfo[] parameters = method.GetParameters();
            var arguments = new object[parameters.Length];
            // Only the first parameter is filled: "call Obj SetSpeed 1.5" converts "1.5" with the
            // invariant culture to that parameter's type. The other parameters stay null, which
            // reflection passes as the default value for value types. An argument given to a
            // parameterless method is ignored.
            if (parameters.Length > 0 && argument != null)
            {
                arguments[0] = parameters[0].ParameterType == typeof(string) ? argument
                    : Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture);
            }
            try
            {
                method.Invoke(component, arguments);
            }
            catch (TargetInvocationException e)
            {
                // This rethrows the script's own exception with its stack trace, instead of the
                // reflection wrapper.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            // Only the first component with a matching method is invoked.
            return;
        }
        throw new ArgumentException("no method " + methodName + " on " + go.name);
    }

    static void Drag(float x0, float y0, float x1, float y1)
    {
        // Three frames: the press at the start point, the move to the end point while held, and
        // the release there.
        Input.mousePosition = new Vector3(x0, y0, 0);
        Input.mouseHeld = true;
        PlayerLoop.RunFrame(frame);
        Input.mousePosition = new Vector3(x1, y1, 0);
        PlayerLoop.RunFrame(frame);
        Input.mouseHeld = false;
        PlayerLoop.RunFrame(frame);
    }

    /// <summary>
    /// The physics that the stand-in lacks: a trigger or a collision with other.
    /// </summary>
    static void Touch(GameObject go, GameObject other, string kind)
    {
        switch (kind)
        {
            case "enter":
                // The handler receives the other object's Collider, so other needs one on its own
                // object.
                go.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
                break;
            case "stay":
                go.SendMessage("OnTriggerStay", other.GetComponent<Collider>());
                break;
            case "exit":
                go.SendMessage("OnTriggerExit", other.GetComponent<Collider>());
                break;
            case "hit":
                // The collision is built from the other object itself rather than from its
                // Collider.
                go.SendMessage("OnCollisionEnter", new Collision(other));
                break;
            default:
                throw new ArgumentException("no touch " + kind);
        }
    }

    /// <summary>
    /// The screen in words: the object (without one, every root) and all its children, a line
    /// each.
    /// </summary>
    static void Show(Transform t, int depth = 0)
    {
        if (t == null)
        {
            foreach (GameObject root in SceneManager.GetSceneAt(0).GetRootGameObjects())
            {
                Show(root.transform);
            }
            return;
        }
        // Each level of depth adds two spaces of indent.
        var line = new StringBuilder(new string(' ', 2 * depth)).Append(t.name);
        if (!t.gameObject.activeSelf)
        {
            line.Append(" (off)");
        }
        foreach (Component component in t.gameObject.GetComponents<Component>())
        {
            switch (component)
            {
                case Text text:
                    // Newlines are escaped so that every object stays on one output line.
                    line.Append(" \"" + text.text?.Replace("\n", "\\n") + "\"");
                    break;
                case TextMeshProUGUI text:
                    line.Append(" \"" + text.text?.Replace("\n", "\\n") + "\"");
                    break;
                case Slider slider:
                    line.Append(" value=" + Format(slider.value));
                    break;
                case Dropdown dropdown:
                    line.Append(" value=" + dropdown.value);
                    break;
                // An Image is noted only when disabled; an enabled one adds nothing.
                case Image image when !image.enabled:
                    line.Append(" image=off");
                    break;
                case RectTransform rect:
                    line.Append(" size=" + Format(rect.sizeDelta.x) + "x" + Format(rect.sizeDelta.y));
                    break;
                case Animator animator:
                    foreach (var parameter in animator.parameters)
                    {
                        line.Append(" " + parameter.Key + "=" + parameter.Value);
                    }
                    break;
                case NavMeshAgent agent:
                    line.Append(" dest=" + Format(agent.destination) + " speed=" + Format(agent.speed));
                    break;
            }
        }
        // Position and local Euler angles are printed only when nonzero, so objects at the origin
        // give short lines.
        if (t.position.magnitude > 0)
        {
            line.Append(" pos=" + Format(t.position));
        }
        if (t.localEulerAngles.magnitude > 0)
        {
            line.Append(" rot=" + Format(t.localEulerAngles));
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i), depth + 1);
        }
    }

    static string Format(float value)
    {
        // Adding 0 turns -0 into 0.
        return (value + 0f).ToString(CultureInfo.InvariantCulture);
    }

    static string Format(Vector3 v)
    {
        return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
    }
}
