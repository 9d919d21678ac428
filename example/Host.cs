/*
 * Drives the game from typed commands. The constructor resets the engine, loads the prefs,
 * registers the scenes and asks for MainMenuHill, and Run then passes each input line to Do. Do
 * turns a line into input values, trigger contacts, positions or frames, then clears the one-shot
 * input. Touches, the mouse button and keys therefore last only for that command's frames, while
 * axes keep their value. When a command causes a scene load, Do adds one frame so the new scene's
 * scripts have run Start before the next command. Show, Inspect and prefs only print state and run
 * no frame.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part: registers the scenes, loads MainMenuHill and turns each typed command into the
/// input and frames the scripts see.
/// </summary>
public class Host
{
    readonly TextReader input;
    readonly TextWriter output;

    public Host(TextReader input, TextWriter output, string prefsFile = null)
    {
        this.input = input;
        this.output = output;
        // Reset comes first because it clears the prefs and the scene table; loading either before
        // it would lose them.
        Engine.Reset();
        Engine.Out = output;
        PlayerPrefs.Load(prefsFile);
        Scenes.Register();
        Application.LoadLevel("MainMenuHill");
        // round(0.02 × 50) is one frame, and its end builds MainMenuHill. The load check in Do
        // then adds a second frame, so the menu's scripts have started.
        Do("wait 0.02");
    }

    public void Run()
    {
        string line;
        // Ends at the end of the input, or once a script has called Application.Quit.
        while (!Engine.quit && (line = input.ReadLine()) != null)
            Do(line);
    }

    // Any object of the scene by name, shown or not.
    public static GameObject Named(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    public void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // Names may hold spaces, as in "inspect Main Camera", and runs of spaces collapse to one.
        string name = string.Join(" ", words.Skip(1));
        // Taken before the command, so that a load it triggers shows up as a changed count
        // afterwards.
        int loads = Engine.loads;
        try
        {
            switch (words[0])
            {
                case "tap": Tap(name); break;
                case "back": Input.keys.Add(KeyCode.Escape); Frames(1); break;
                // A missing word throws IndexOutOfRangeException, and a word that is not a number
                // throws FormatException; both are caught below.
                case "axis": Axis(words[1], Number(words[2])); break;
                case "enter": case "exit": Trigger(words[0], name); break;
                // The last three words are x, y and z and the words before them are the name, so
                // "place my Car 1 2 3" moves "my Car" to (1, 2, 3).
                case "place": Place(string.Join(" ", words.Skip(1).SkipLast(3)), words.TakeLast(3).Select(Number).ToArray()); break;
                // The value is in seconds at 50 frames per second, so "wait 1" runs 50 frames and
                // "wait 0.1" runs 5.
                case "wait": Frames((int)Math.Round(Number(words[1]) * 50)); break;
                case "show": Show(); break;
                case "inspect": Inspect(name); break;
                case "prefs": foreach (string pref in PlayerPrefs.Lines()) output.WriteLine(pref); break;
                default: output.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            // Other exceptions are not caught here and leave Run.
            output.WriteLine("cannot read: " + line);
        }
        // Axes are not reset here, so a value set by "axis" stays until it is set again.
        Input.touches = new Touch[0];
        Input.mouseButton0Down = false;
        Input.keys.Clear();
        // A scene loaded by the command gets its first frame, so that its scripts have started.
        if (Engine.loads != loads && !Engine.quit)
            Frames(1);
    }

    /// <summary>
    /// Invariant culture, so "0.5" reads the same whatever the system locale is.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    void Frames(int count)
    {
        // Stops early if a script quits partway through.
        for (int i = 0; i < count && !Engine.quit; i++)
            Engine.Frame();
    }

    GameObject Find(string name)
    {
        GameObject found = Named(name);
        if (found == null)
            output.WriteLine("no object named " + name);
        return found;
    }

    void Tap(string name)
    {
        GameObject target = Find(name);
        // The ?. lets a missing object through to the null check below without throwing.
        GUITexture texture = target?.GetComponent<GUITexture>();
        if (target == null)
            return;
        // Centre is the viewport position times the screen size plus the centre of the inset. For
        // play at (0.5, 0.5) with inset (-40, -40, 80, 80) the rect is (472, 344, 80, 80) and the
        // centre is (512, 384).
        Rect r = texture?.screenRect ?? new Rect();
        Vector2 centre = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
        // A tap on an element that is inactive, disabled, has no GUITexture or sits off screen is
        // refused, and no frame runs.
        if (texture == null || !target.activeInHierarchy || !texture.enabled
            || centre.x < 0 || centre.x > Screen.width || centre.y < 0 || centre.y > Screen.height)
        {
            output.WriteLine(name + " is not shown");
            return;
        }
        // Press for one frame, then release for one frame. Touch, mouse and the
        // OnMouseDown/OnMouseUp messages are all fed, so a script reading any of them sees the
        // tap.
        Input.touches = new[] { new Touch { position = centre, phase = TouchPhase.Began } };
        Input.mouseButton0Down = true;
        Input.mousePosition = centre;
        target.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        Frames(1);
        Input.touches = new[] { new Touch { position = centre, phase = TouchPhase.Ended } };
        Input.mouseButton0Down = false;
        target.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
        Frames(1);
    }

    void Axis(string axis, float value)
    {
        if (axis != "Horizontal" && axis != "Vertical")
        {
            output.WriteLine("no axis named " + axis);
            return;
        }
        // Only the two named axes are accepted; the value stays set after this command's frame.
        Input.axes[axis] = value;
        Frames(1);
    }

    // The bus enters or leaves a trigger; the contact lasts a few frames before the next command.
    void Trigger(string command, string name)
    {
        GameObject trigger = Find(name);
        // The bus is found by its "Bus" tag, and its Collider is what the trigger receives.
        GameObject bus = Engine.objects.FirstOrDefault(o => o.tag == "Bus");
        if (trigger == null)
            return;
        if (!trigger.activeInHierarchy)
        {
            output.WriteLine(name + " is not active");
            return;
        }
        if (command == "enter")
            Engine.Enter(trigger, bus.GetComponent<Collider>());
        else
            Engine.Exit(trigger);
        // Five frames: OnTriggerEnter on the first and OnTriggerStay on the next four. The contact
        // then goes on into later commands until "exit".
        Frames(5);
    }

    void Place(string name, float[] at)
    {
        GameObject target = Find(name);
        if (target == null)
            return;
        target.transform.position = new Vector3(at[0], at[1], at[2]);
        Frames(1);
    }

    void Show()
    {
        output.WriteLine(Engine.loadedLevelName);
        // One object can print two lines, one for its texture and one for its text; inactive
        // objects are skipped.
        foreach (GameObject shown in Engine.objects.Where(o => o.activeInHierarchy))
        {
            GUITexture texture = shown.GetComponent<GUITexture>();
            GUIText text = shown.GetComponent<GUIText>();
            if (texture != null && texture.enabled)
                output.WriteLine(shown.name + " [" + texture.texture?.name + "]");
            if (text != null && text.enabled)
                output.WriteLine(shown.name + ": " + text.text);
        }
    }

    void Inspect(string name)
    {
        GameObject target = Find(name);
        if (target == null)
            return;
        output.WriteLine(name + ": " + (target.activeInHierarchy ? "active" : "inactive") + " at " + target.transform.position);
        foreach (Component component in target.components)
        {
            output.WriteLine("  " + component.GetType().Name + (component is Behaviour b && !b.enabled ? " (disabled)" : ""));
            // DeclaredOnly keeps inherited Behaviour and Component members out of the listing.
            foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
            {
                if (member is FieldInfo field)
                    output.WriteLine("    " + member.Name + " = " + Format(field.GetValue(component)));
                else if (member is PropertyInfo property && property.GetIndexParameters().Length == 0)
                    output.WriteLine("    " + member.Name + " = " + Format(property.GetValue(component)));
            }
        }
    }

    /// <summary>
    /// Engine objects print by name and collections recurse, so GearRatio prints as [3, 2, 1];
    /// strings are kept whole rather than treated as character lists.
    /// </summary>
    static string Format(object value) =>
        value == null ? "null"
        : value is UnityEngine.Object obj ? obj.name
        : value is IEnumerable list && !(value is string) ? "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]"
        : Convert.ToString(value, CultureInfo.InvariantCulture);
}
