// The start: it does the engine's part. It loads a scene (Loja unless one is named), runs its frames
// and passes the player's commands, one a line from standard input, to the game's scripts.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // With no argument the Loja scene loads; the first show prints the starting state before
        // any input is read, and the loop ends when standard input closes and ReadLine returns
        // null.
        Run("load " + (args.Length > 0 ? args[0] : "Loja"));
        Run("show");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>Runs one command, then a frame; what it doesn't know prints one line.</summary>
    public static void Run(string line)
    {
        // Splitting on spaces and dropping empty entries lets extra spaces pass; a blank line
        // returns here, so it runs no frame and prints nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string error;
        try
        {
            error = Command(words);
        }
        catch (Exception e)
        {
            // Any exception a command throws ends here as its type name and message: a missing
            // word gives IndexOutOfRangeException, a bad number FormatException, and a game
            // script's own exception arrives unwrapped because Invoke is given
            // DoNotWrapExceptions. The closing frame in Command is then skipped.
            error = e.GetType().Name + ": " + e.Message;
        }
        if (error != null)
        {
            Console.WriteLine(error);
        }
    }

    /// <summary>
    /// Returns null on success or the line to print; only a command that reaches its break runs the
    /// closing Engine.Frame, so an error leaves game time where it was.
    /// </summary>
    static string Command(string[] words)
    {
        switch (words[0])
        {
            case "load":
                if (!Scenes.Load(words[1]))
                {
                    return "unknown scene: " + words[1];
                }
                break;
            case "click":
                Component button = Find(words[1]);
                MethodInfo method = button?.GetType().GetMethod(words[2]);
                if (method == null)
                {
                    return "unknown: " + words[1] + " " + words[2];
                }
                // Each word after the method name is converted, in invariant culture, to the type
                // of the parameter at the same position, so click ControlCamera Disbicar Direita
                // passes the string Direita; extra words are ignored.
                object[] args = method.GetParameters().Select((p, i) => Convert.ChangeType(words[3 + i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                method.Invoke(button, BindingFlags.DoNotWrapExceptions, null, args, null);
                break;
            case "drag":
                Component owner = Find(words[1]);
                // The second word names a public field of the component, so drag UiManager
                // lineWidth 12 sets the Slider held in UiManager.lineWidth in the Inventario
                // scene.
                object control = owner?.GetType().GetField(words[2])?.GetValue(owner);
                float value = Number(words[3]);
                if (control is Slider slider)
                {
                    slider.value = value;
                }
                else if (control is Scrollbar scrollbar)
                {
                    scrollbar.value = value;
                }
                else
                {
                    return "unknown: " + words[1] + " " + words[2];
                }
                break;
            case "key":
                if (!Enum.TryParse(words[1], out KeyCode key))
                {
                    return "unknown key: " + words[1];
                }
                Input.Press(key);
                // The key stays down for the given seconds rounded to whole frames, or one frame
                // by default: 0.1 runs 5 frames, and the closing frame below then runs with the
                // key released.
                Engine.Run(words.Length > 2 ? Number(words[2]) : Time.deltaTime);
                Input.Release(key);
                break;
            case "swipe":
                Input.Touch(Number(words[1]), Number(words[2]), TouchPhase.Began);
                Engine.Frame();
                Input.Touch(Number(words[3]), Number(words[4]), TouchPhase.Ended);
                break;
            case "wait":
                Engine.Run(Number(words[1]));
                break;
            case "show":
                foreach (GameObject go in Engine.objects.Where(o => o.activeSelf))
                {
                    string parts = string.Join(", ", go.GetComponents<Component>().Select(Describe).Where(s => s != null));
                    Console.WriteLine(go.name + (parts == "" ? "" : ": " + parts));
                }
                break;
            default:
                return "unknown command: " + words[0];
        }
        Engine.Frame();
        return null;
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static Component Find(string type)
    {
        // Only active objects are searched, in Engine.objects order, and the first component whose
        // short type name matches wins; no match gives null, which the callers report as unknown.
        return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == type);
    }

    static string Describe(Component c)
    {
        // Components with no case give null and are dropped by show; a Transform prints only when
        // it differs exactly from the origin, no rotation and scale 1, so untouched objects show
        // only their other parts.
        return c switch
        {
            Text t => "\"" + t.text + "\"",
            Image i => "color " + i.color,
            Button b => b.interactable ? "enabled" : "disabled",
            Slider s => "value " + s.value.ToString(CultureInfo.InvariantCulture),
            Scrollbar s => "value " + s.value.ToString(CultureInfo.InvariantCulture),
            Animator a => string.Join(" ", a.parameters.Select(p => p.Key + "=" + p.Value)),
            Transform t when !t.position.Equals(new Vector3()) || !t.rotation.Equals(Quaternion.identity) || !t.localScale.Equals(new Vector3(1, 1, 1)) =>
                "position " + t.position + " angles " + t.eulerAngles + " scale " + t.localScale,
            _ => null
        };
    }
}
