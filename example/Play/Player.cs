/*
 * Stands in for the Unity player so the game's scripts can run in a console. The constructor
 * resets the static Time, Input and Random state, calls Scene.Build and plays one frame. Run then
 * hands each command to Do, captures what the scripts print and appends the screen. Do turns a
 * command into one or more calls to Frame, the single step that sets the frame's keys, starts new
 * scripts, fires triggers and an optional button action, sends OnMouseOver and finally Update.
 * Send delivers messages by reflection and caches its lookups, while started, touching and hovered
 * carry state from one frame to the next.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part for the scripts: runs frames of 1/50 s, sends the mouse and
/// trigger messages, turns typed commands into input and prints the screen.
/// </summary>
public class Player
{
    /// <summary>
    /// Each Frame adds this to Time.time and uses it as Time.deltaTime, and wait divides by it, so
    /// "wait 1" runs 50 frames.
    /// </summary>
    public const float frameTime = 0.02f;
    // Two colliders closer than this touch.
    public const float touchDistance = 0.5f;

    /// <summary>
    /// Set only by the quit command; Run then leaves out the screen, and the loop in Program stops
    /// reading lines.
    /// </summary>
    public bool quit;

    /// <summary>
    /// Scripts that have been sent Start. Add succeeds only once per instance, so each script gets
    /// one Start, and only members of this set receive Update.
    /// </summary>
    private readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    /// <summary>
    /// Keyed by the script's full type name, a dot and the message name. A null entry records that
    /// the type has no such method, so the reflection lookup is not repeated.
    /// </summary>
    private readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
    /// <summary>
    /// Collider pairs that touched in the last frame, each with the collider that comes earlier in
    /// hierarchy order first, so the same two colliders give an equal tuple frame after frame.
    /// </summary>
    private HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
    /// <summary>
    /// Set by hover. It receives OnMouseOver in each frame while it is active, and OnMouseExit when
    /// another hover replaces it.
    /// </summary>
    private GameObject hovered;

    /// <summary>
    /// Builds a fresh scene and runs its first frame, in which the scripts start.
    /// </summary>
    public Player(int seed = 1)
    {
        // Time, Input and Random are static, so they are reset here; otherwise a second Player
        // would carry on from the first one's clock, keys and mouse.
        Time.time = 0;
        Input.keysDown.Clear();
        Input.mousePosition = Vector3.zero;
        // The same seed gives the same sequence of random draws, so a list of commands replays
        // identically.
        UnityEngine.Random.InitState(seed);
        Scene.Build();
        // Start reaches only scripts that are enabled on objects active at this point, and they
        // get their first Update in this same frame, at Time.time 0.02.
        Frame(null);
    }

    /// <summary>
    /// Carries out one command and returns what the game printed, then the screen.
    /// </summary>
    public string Run(string command)
    {
        // Everything the scripts write with Console, including the sound lines of
        // AudioSource.Play, lands in output. The finally block restores the real writer even when
        // a script throws.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            // An empty or blank line reaches the empty case and runs no frame, but the screen is
            // still printed.
            Do(command.Trim());
            if (!quit)
            {
                output.Write(Screen());
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Each active Text as name: text, in hierarchy order.
    /// </summary>
    public string Screen()
    {
        // Invariant culture keeps the decimal point, giving lines such as "== screen at 0.02 s".
        StringBuilder screen = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "== screen at {0:0.00} s\n", Time.time));
        foreach (GameObject go in InScene())
        {
            Text text = go.GetComponent<Text>();
            // activeInHierarchy hides a Text whose own object is active but sits under an inactive
            // parent, such as the labels under an inactive Scoreboard.
            if (text != null && go.activeInHierarchy)
            {
                screen.Append(go.name + ": " + text.text + "\n");
            }
        }
        return screen.ToString();
    }

    private void Do(string command)
    {
        // The verb runs up to the first space, and rest is everything after it, trimmed. "mouse 10
        // -5" gives verb "mouse" and numbers "10" and "-5", because empty entries are dropped.
        int space = command.IndexOf(' ');
        string verb = space < 0 ? command : command.Substring(0, space);
        string rest = space < 0 ? string.Empty : command.Substring(space + 1).Trim();
        string[] numbers = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x = 0, y = 0;
        KeyCode key;
        switch (verb)
        {
            case "":
                break;
            case "wait":
                if (numbers.Length != 1 || !float.TryParse(numbers[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
                {
                    Console.WriteLine("wait needs SECONDS");
                    break;
                }
                // The frame count is x / 0.02 rounded to a whole number: "wait 1" runs 50 frames,
                // while "wait 0.01" and any negative value run none.
                for (int i = 0; i < Math.Round(x / frameTime); i++)
                {
                    Frame(null);
                }
                break;
            case "click":
                // Mouse0 is down for this one frame only, because Frame clears the keys at its
                // start and at its end.
                Frame(null, KeyCode.Mouse0);
                break;
            case "rclick":
                Frame(null, KeyCode.Mouse1);
                break;
            case "key":
                // Enum.TryParse also accepts plain numbers and matches names case-sensitively, so
                // IsDefined is needed to turn away numbers that match no named KeyCode.
                if (!Enum.TryParse(rest, out key) || !Enum.IsDefined(key))
                {
                    Console.WriteLine("no key " + rest);
                    break;
                }
                Frame(null, key);
                break;
            case "mouse":
                if (numbers.Length != 2 || !float.TryParse(numbers[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) || !float.TryParse(numbers[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                {
                    Console.WriteLine("mouse needs X Y");
                    break;
                }
                // The position stays until the next mouse command; one frame then runs so that
                // scripts see it.
                Input.mousePosition = new Vector3(x, y, 0);
                Frame(null);
                break;
            case "hover":
                Hover(rest);
                break;
            case "press":
                Press(rest);
                break;
            case "type":
                // The first active object in hierarchy order that holds an InputField wins. Its
                // text is set outright, with no per-key input, before one frame runs.
                InputField field = InScene().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<InputField>()).FirstOrDefault(f => f != null);
                if (field == null)
                {
                    Console.WriteLine("no active input field");
                    break;
                }
                field.text = rest;
                Frame(null);
                break;
            case "show":
                Show(rest);
                break;
            case "quit":
                quit = true;
                break;
            default:
                Console.WriteLine("unknown command: " + verb);
                break;
        }
    }

    private void Hover(string name)
    {
        // An empty name clears the hover. A name that Find cannot resolve leaves hovered unchanged
        // and runs no frame.
        GameObject target = name.Length == 0 ? null : GameObject.Find(name);
        if (name.Length > 0 && target == null)
        {
            Console.WriteLine("no active object " + name);
            return;
        }
        // OnMouseExit goes only to a previous object that differs from the new one and is still
        // active. No enter message is sent; the new object hears only OnMouseOver in the frame
        // below.
        if (hovered != null && hovered != target && hovered.activeInHierarchy)
        {
            Send(hovered, "OnMouseExit");
        }
        hovered = target;
        Frame(null);
    }

    /// <summary>
    /// Presses the Nth active, interactable button of that name and runs what the scene wires to
    /// it, in the next frame.
    /// </summary>
    private void Press(string rest)
    {
        string name = rest;
        int n = 1;
        // A trailing number picks among buttons of the same name: "Close 2" gives name "Close" and
        // n 2. "Very Polite" keeps its full name because "Polite" is not a number.
        int space = rest.LastIndexOf(' ');
        if (space > 0 && int.TryParse(rest.Substring(space + 1), out n))
        {
            name = rest.Substring(0, space);
        }
        else
        {
            // A failed TryParse leaves n at 0, so it is set back to 1 here.
            n = 1;
        }
        // Buttons are counted in hierarchy order, and only when they are active in the hierarchy
        // and interactable, so the numbering can shift as mails open and close.
        List<Button> buttons = InScene().Where(go => go.name == name && go.activeInHierarchy).Select(go => go.GetComponent<Button>()).Where(b => b != null && b.interactable).ToList();
        if (n < 1 || n > buttons.Count)
        {
            Console.WriteLine("no active button " + rest);
            return;
        }
        // Only buttons that sit directly under an object holding Mail give a Mail here. For the
        // password dialog's Close the parent holds none, and mail is null.
        Mail mail = buttons[n - 1].transform.parent.GetComponent<Mail>();
        MiniGame2 mg2 = GameObject.Find("MiniGame2").GetComponent<MiniGame2>();
        // The button's name alone picks the action. It runs inside the next frame, after Start and
        // the triggers but before OnMouseOver and Update. A found button whose name has no case
        // here runs no frame.
        switch (name)
        {
            case "Polite":
                Frame(() => mail.Answer(false));
                break;
            case "Very Polite":
                Frame(() => mail.Answer(true));
                break;
            case "Close":
                // The cast gives both branches of the conditional the type Action. A Close inside
                // a mail closes that mail; any other Close closes the password entry.
                Frame(mail != null ? (Action)mail.Close : mg2.ClosePasswordEntry);
                break;
            case "Shutdown":
                Frame(mg2.OpenPasswordEntry);
                break;
            case "OK":
                Frame(mg2.EnterPassword);
                break;
        }
    }

    private void Show(string name)
    {
        // Unlike press, this finds the first object of that name even when it is inactive, so
        // hidden objects can be inspected.
        GameObject go = InScene().FirstOrDefault(g => g.name == name);
        if (go == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        StringBuilder show = new StringBuilder(name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", scale " + go.transform.localScale);
        SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            show.Append(", sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name) + ", sortingOrder " + sprite.sortingOrder);
        }
        Text text = go.GetComponent<Text>();
        if (text != null)
        {
            show.Append(", text \"" + text.text + "\" in " + text.color);
        }
        Animator animator = go.GetComponent<Animator>();
        if (animator != null)
        {
            // The Animator prints the bools that scripts set, sorted by name, as name=value pairs.
            show.Append(", animator " + animator);
        }
        Console.WriteLine(show);
    }

    /// <summary>
    /// One frame: the keys go down, new scripts start, triggers and the button event fire, the
    /// hovered object hears of the mouse, then every enabled script of each active object updates.
    /// </summary>
    private void Frame(Action buttonEvent, params KeyCode[] keys)
    {
        // The given keys replace any left over, so a frame run by wait or mouse has no key down.
        Input.keysDown.Clear();
        Input.keysDown.AddRange(keys);
        Time.deltaTime = frameTime;
        Time.time += frameTime;

        // Scripts that are switched on during the frame wait for the next one.
        List<MonoBehaviour> scripts = InScene().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();
        foreach (MonoBehaviour script in scripts)
        {
            // The list was taken before any Start ran, so enabled and active are checked again,
            // because an earlier script's Start can switch a later one off. started.Add returns
            // false for a script that has already started.
            if (script.enabled && script.gameObject.activeInHierarchy && started.Add(script))
            {
                Send(script, "Start");
            }
        }
        // Triggers come after Start, so a script that starts this frame has run its Start before
        // it hears OnTriggerEnter2D.
        Triggers();
        if (buttonEvent != null)
        {
            buttonEvent();
        }
        if (hovered != null && hovered.activeInHierarchy)
        {
            Send(hovered, "OnMouseOver");
        }
        foreach (MonoBehaviour script in scripts)
        {
            // A script that was skipped above, for example one switched off and then on again
            // during Start, is not in started and gets no Update until a later frame starts it.
            if (script.enabled && script.gameObject.activeInHierarchy && started.Contains(script))
            {
                Send(script, "Update");
            }
        }
        // Clearing again keeps a key from being seen outside the frame it was pressed in.
        Input.keysDown.Clear();
    }

    private void Triggers()
    {
        // Each active object contributes one Collider2D, the one GetComponent returns, and every
        // pair is tested once, i before j.
        List<Collider2D> colliders = InScene().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Collider2D>()).Where(c => c != null).ToList();
        HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                // Only x and y count, because the Vector3 positions convert to Vector2: a ball at
                // (4.7, 0) and a goal at (5, 0) are 0.3 apart and touch.
                if (Vector2.Distance(colliders[i].transform.position, colliders[j].transform.position) < touchDistance)
                {
                    now.Add(Tuple.Create(colliders[i], colliders[j]));
                }
            }
        }
        // A new pair sends OnTriggerEnter2D to every script on both objects, and each is given the
        // other collider as its one argument.
        foreach (Tuple<Collider2D, Collider2D> pair in now.Except(touching))
        {
            Send(pair.Item1.gameObject, "OnTriggerEnter2D", pair.Item2);
            Send(pair.Item2.gameObject, "OnTriggerEnter2D", pair.Item1);
        }
        // A pair that ends because one side was deactivated drops out of the collider list and
        // sends no OnTriggerExit2D. Exits go only to pairs whose objects are both still active.
        foreach (Tuple<Collider2D, Collider2D> pair in touching.Except(now).Where(p => p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy))
        {
            Send(pair.Item1.gameObject, "OnTriggerExit2D", pair.Item2);
            Send(pair.Item2.gameObject, "OnTriggerExit2D", pair.Item1);
        }
        // The set is replaced, not merged, so it holds exactly this frame's touches.
        touching = now;
    }

    private void Send(GameObject go, string message, params object[] args)
    {
        // Scripts get the message whether they are enabled or not; Frame applies the enabled check
        // only to Start and Update.
        foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
        {
            Send(script, message, args);
        }
    }

    /// <summary>
    /// Calls the message if the script declares it.
    /// </summary>
    private void Send(MonoBehaviour script, string message, params object[] args)
    {
        string key = script.GetType().FullName + "." + message;
        MethodInfo method;
        if (!messages.TryGetValue(key, out method))
        {
            // GetMethod looks the name up among instance methods, public or not.
            method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            messages[key] = method;
        }
        // The parameter count must match. OnTriggerEnter2D declared with one parameter receives
        // the collider, while a Start or Update declared with parameters is skipped.
        if (method != null && method.GetParameters().Length == args.Length)
        {
            method.Invoke(script, args);
        }
    }

    /// <summary>
    /// Every object in the scene, active or not, in hierarchy order.
    /// </summary>
    public static IEnumerable<GameObject> InScene()
    {
        // The roots are copied into an array first, so the set of roots being walked stays fixed
        // even if scripts add or remove roots meanwhile. Children are read as the walk reaches
        // them.
        return GameObject.scene.ToArray().SelectMany(AndChildren);
    }

    private static IEnumerable<GameObject> AndChildren(GameObject go)
    {
        // The walk is depth-first with the parent before its children, so all of MiniGame1's UI,
        // Ingame, Timer and the rest come before the next root.
        yield return go;
        foreach (Transform child in go.transform)
        {
            foreach (GameObject g in AndChildren(child.gameObject))
            {
                yield return g;
            }
        }
    }
}
