// The player's part: carries out one command line (click, key, swipe, tilt, slide, tap, wait, show)
// through the engine stand-in's Host and returns what the game logged meanwhile.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Commands
{
    /// <summary>
    /// Collects every line Host.Output reports; Take empties it, so each command returns only what
    /// was logged since the previous return.
    /// </summary>
    static readonly StringBuilder log = new StringBuilder();

    // Registers both scenes and loads scene 0; returns what was logged.
    public static string Load()
    {
        // Routes Host.Output into log before any scene is registered, so lines printed while the
        // scenes build are captured too.
        Host.Output = s => log.AppendLine(s);
        Host.RegisterScene(0, new[] { "Loading" }, Scene0.Build);
        Host.RegisterScene(1, new[] { "Game", "Menu" }, Scene1.Build);
        Host.LoadScene(0);
        // Two frames are stepped before the log is read, so Load's text also holds what the game
        // logs during those frames.
        Host.Frame();
        Host.Frame();
        return Take();
    }

    public static string Run(string line)
    {
        // Splits on single spaces: w[0] is the command word and arg is the rest of the trimmed
        // line, so "slide Sensitive 0.7" gives arg "Sensitive 0.7". An empty line gives w[0] ""
        // and falls through to the help text.
        string[] w = line.Trim().Split(' ');
        string arg = line.Trim().Substring(w[0].Length).Trim();
        switch (w[0])
        {
            case "click":
                // GameObject.Find returns only active objects, so the buttons of a hidden panel
                // report "no active object".
                GameObject go = GameObject.Find(arg);
                if (go == null)
                {
                    return "no active object " + arg + "\n";
                }
                Collider c = go.GetComponent<Collider>();
                // Only objects built through Make.Button carry a BoxCollider and can take a click;
                // a disabled collider counts as none.
                if (c == null || !c.enabled)
                {
                    return arg + " takes no click (no enabled collider)\n";
                }
                // DontRequireReceiver lets an object without an OnClick handler pass silently; one
                // frame then runs so the reaction is logged.
                go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                Host.Frame();
                break;
            case "key":
                Host.PressKey(Key(arg));
                Host.Frame();
                break;
            case "swipe":
                // The swipe starts at the screen middle and ends 200 pixels along the direction
                // one frame later; any word other than up, down or left means right.
                Vector2 from = new Vector2(Screen.width / 2, Screen.height / 2);
                Vector2 d = arg == "up" ? Vector2.up : arg == "down" ? -Vector2.up : arg == "left" ? -Vector2.right : Vector2.right;
                Host.SetTouches(new Touch { fingerId = 0, position = from, phase = TouchPhase.Began });
                Host.Frame();
                Host.SetTouches(new Touch { fingerId = 0, position = from + d * 200f, deltaPosition = d * 200f, phase = TouchPhase.Ended });
                Host.Frame();
                break;
            case "tilt":
                // Only x is set and no frame runs here, so the new value is first seen by a later
                // command that steps frames, such as wait.
                Host.Tilt = new Vector3(Num(arg), 0f, 0f);
                break;
            case "slide":
                // The last space separates the value, so slider names may hold spaces: "Sensitive
                // 0.7" gives the name "Sensitive" and the value 0.7.
                int i = arg.LastIndexOf(' ');
                GameObject s = GameObject.Find(arg.Substring(0, i));
                if (s == null || s.GetComponent<UISlider>() == null)
                {
                    return "no active slider " + arg.Substring(0, i) + "\n";
                }
                s.GetComponent<UISlider>().sliderValue = Num(arg.Substring(i + 1));
                Host.Frame();
                break;
            case "tap":
                // Reads w[1] and w[2] directly as the screen X and Y.
                Host.Click(new Vector2(Num(w[1]), Num(w[2])));
                Host.Frame();
                break;
            case "wait":
                Host.Wait(Num(arg));
                break;
            case "show":
                // Pending log lines come before the object's state.
                return Take() + Show(arg);
            default:
                return "commands: click NAME, key up|down|left|right|escape, swipe up|down|left|right, tilt X, slide NAME VALUE, tap X Y, wait SECONDS, show NAME, quit\n";
        }
        return Take();
    }

    static string Take()
    {
        string s = log.ToString();
        log.Clear();
        return s;
    }

    /// <summary>
    /// InvariantCulture makes "0.5" parse the same under any system locale; text that is not a
    /// number makes float.Parse throw a FormatException.
    /// </summary>
    static float Num(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static KeyCode Key(string name)
    {
        // Any name other than the four directions, "escape" included, maps to KeyCode.Escape.
        switch (name)
        {
            case "up": return KeyCode.UpArrow;
            case "down": return KeyCode.DownArrow;
            case "left": return KeyCode.LeftArrow;
            case "right": return KeyCode.RightArrow;
            default: return KeyCode.Escape;
        }
    }

    // Finds NAME (a name or an "A/B" path), active or not, and tells its state.
    public static string Show(string name)
    {
        // When Find fails, FindAny also searches inactive objects, matching the parts of a path
        // such as "MenuUI/Start".
        GameObject go = GameObject.Find(name) ?? FindAny(name.Split('/'));
        if (go == null)
        {
            return "no object " + name + "\n";
        }
        // Each of the four NGUI components that is present adds one part; "(disabled)" marks a
        // label or sprite that exists but is switched off.
        string s = name + ": " + (go.activeInHierarchy ? "active" : "inactive");
        UILabel l = go.GetComponent<UILabel>();
        if (l != null)
        {
            s += ", label \"" + l.text + "\"" + (l.enabled ? "" : " (disabled)");
        }
        UISprite sp = go.GetComponent<UISprite>();
        if (sp != null)
        {
            s += ", sprite \"" + sp.spriteName + "\"" + (sp.enabled ? "" : " (disabled)");
        }
        UISlider sl = go.GetComponent<UISlider>();
        if (sl != null)
        {
            s += ", slider " + sl.sliderValue.ToString(CultureInfo.InvariantCulture);
        }
        UIPanel p = go.GetComponent<UIPanel>();
        if (p != null)
        {
            s += ", alpha " + p.alpha.ToString(CultureInfo.InvariantCulture);
        }
        return s + "\n";
    }

    /// <summary>
    /// Matches the path from its end upward: for {"MenuUI", "Start"}, an object named "Start" whose
    /// parent is "MenuUI" matches, whatever lies above. When several objects share a path, the one
    /// FindObjectsOfTypeAll lists first is returned.
    /// </summary>
    static GameObject FindAny(string[] path)
    {
        foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>())
        {
            Transform t = go.transform;
            // i counts the parts still to match; it drops below 0 only when every part has matched
            // one ancestor in turn.
            int i = path.Length - 1;
            while (i >= 0 && t != null && t.name == path[i])
            {
                t = t.parent;
                i--;
            }
            if (i < 0)
            {
                return go;
            }
        }
        return null;
    }
}
