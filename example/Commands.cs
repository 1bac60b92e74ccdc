/*
 * Drives the game from typed lines. Start registers the level builders once, resets the host and
 * loads a level. Run splits a line into words and hands the first word to a command, which acts
 * through Host or through SendMessage and then runs frames so the game reacts before the reply
 * comes back. Objects are named by hierarchy path, with an optional #n index counted over the same
 * depth-first walk from the same roots that Show prints. Send delivers only a message that some
 * active, switched-on button would send to that object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

// The typed commands of the start: what a player's touches, keys and eyes do, and the host's clock.
public static class Commands
{
    /// <summary>
    /// Returned as it is by help. A new command needs a line here as well as a case in Run's
    /// switch.
    /// </summary>
    public const string Help =
        "send <object> <message> [arg]  send a button's message to a named object (path like a/b; \"quote\" spaces)\n" +
        "click <object>                 touch the button: OnPress(true), OnPress(false), OnClick\n" +
        "touch <x> <y>                  touch the screen at a point (960x640, origin bottom left)\n" +
        "drag <x1> <y1> <x2> <y2> [n]   drag over n frames (default 10)\n" +
        "key <KeyCode>                  press and release a key (e.g. Escape)\n" +
        "step [n]                       run n frames (default 1)\n" +
        "wait <seconds>                 run the game for that many seconds\n" +
        "show [object]                  the screen as text: visible labels, sprites and buttons by path\n" +
        "<object>#n                     the n-th (from 0) of the objects the path names, as show lists them\n" +
        "level                          the loaded level\n" +
        "quit";

    /// <summary>
    /// Set by the first Start, so the builders are registered once however often Start is called,
    /// while each Start still resets the host and reloads the level.
    /// </summary>
    static bool registered;

    public static void Start(string level = "GamePanel")
    {
        if (!registered) { Levels.RegisterAll(); registered = true; }
        Host.Reset();
        Application.LoadLevel(level);
        // Two frames run before any command is read, so the freshly loaded level has run before
        // the first show or touch.
        Host.Frame();
        Host.Frame();
    }

    /// <summary>
    /// Returns the text to print: empty when the command only acts, or null for quit and exit. A
    /// blank line returns at once without touching the game. Missing words, bad numbers and unknown
    /// names come back as messages instead of exceptions.
    /// </summary>
    public static string Run(string line)
    {
        string[] p = Split(line);
        if (p.Length == 0) return "";
        try
        {
            // Only the command word is lowercased, so commands ignore case while object paths and
            // messages keep theirs.
            switch (p[0].ToLowerInvariant())
            {
                case "help": return Help;
                case "quit": case "exit": return null;
                // Words after the message are joined with single spaces into one argument. So send
                // a OnX 1 2 passes "1 2", which Arg keeps as a string.
                case "send": return Send(p[1], p[2], p.Length > 3 ? string.Join(" ", p.Skip(3)) : null);
                case "click": return Click(p[1]);
                // Three frames after the touch let the game act on it before the reply.
                case "touch": Host.Touch(new Vector2(F(p[1]), F(p[2]))); Frames(3); return "";
                case "drag":
                    // The drag takes n frames (default 10), and three more frames run after it, so
                    // the default drag runs 13 frames in all.
                    int n = p.Length > 5 ? int.Parse(p[5]) : 10;
                    Host.Drag(new Vector2(F(p[1]), F(p[2])), new Vector2(F(p[3]), F(p[4])), n);
                    Frames(n + 3); return "";
                // Key names ignore case, so escape works. An unknown name makes Enum.Parse throw
                // ArgumentException, whose message becomes the reply.
                case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true)); Frames(2); return "";
                case "step": Frames(p.Length > 1 ? int.Parse(p[1]) : 1); return "";
                case "wait": Host.Run(F(p[1])); return "";
                case "show": return Show(p.Length > 1 ? p[1] : null);
                case "level": return "level: " + Application.loadedLevelName;
                default: return "unknown command '" + p[0] + "' (type 'help')";
            }
        }
        catch (IndexOutOfRangeException) { return "missing argument (type 'help')"; }
        catch (FormatException) { return "bad number (type 'help')"; }
        catch (ArgumentException e) { return e.Message; }
    }

    // Words split at spaces; "a quoted path" is one word.
    static string[] Split(string line)
    {
        List<string> words = new List<string>();
        // Splitting at quotes leaves the quoted parts at the odd indexes, and these are kept
        // whole. For example, send "a b/c" OnX gives the pieces "send ", "a b/c" and " OnX", which
        // become the words send, a b/c and OnX. An unclosed quote takes the rest of the line as
        // one word.
        string[] quoted = line.Trim().Split('"');
        for (int i = 0; i < quoted.Length; i++)
        {
            if (i % 2 == 1) words.Add(quoted[i]);
            else words.AddRange(quoted[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }
        return words.ToArray();
    }

    /// <summary>
    /// Invariant culture makes 1.5 parse the same on every machine locale. A bad number throws
    /// FormatException, which Run turns into its message.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Frames(int n) { for (int i = 0; i < n; i++) Host.Frame(); }

    // "path#n" names the n-th (from 0) active object that the path fits, in the order show lists them.
    static GameObject Find(string path)
    {
        // The index counts only when # comes after the first character and is followed by a
        // number. Otherwise the whole text goes to GameObject.Find. The path must match whole
        // trailing names: Close#1 is the second active object whose path ends in /Close, and it
        // does not match an object named MyClose. An index past the end gives null.
        int hash = path.LastIndexOf('#'), n;
        GameObject go = hash > 0 && int.TryParse(path.Substring(hash + 1), out n)
            ? Roots().SelectMany(All).Where(t => t.gameObject.activeInHierarchy && ("/" + Path(t)).EndsWith("/" + path.Substring(0, hash)))
                .Select(t => t.gameObject).ElementAtOrDefault(n)
            : GameObject.Find(path);
        // Run returns this message as the reply.
        if (go == null) throw new ArgumentException("no active object '" + path + "'");
        return go;
    }

    static IEnumerable<Transform> Roots()
    {
        // Every Transform without a parent, which is the starting point for both Find's index and
        // Show's walk.
        return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.parent == null);
    }

    public static IEnumerable<Transform> All(Transform t)
    {
        // The object itself, then each child's subtree in child order. Inactive objects are
        // included, and Find filters them out afterwards.
        return new[] { t }.Concat(t.Cast<Transform>().SelectMany(All));
    }

    // A button whose collider is off (UIButton.isEnabled = false) takes no touch.
    static bool Off(GameObject go)
    {
        // An object without a collider does not count as switched off.
        Collider c = go.GetComponent<Collider>();
        return c != null && !c.enabled;
    }

    // Only what a button on the screen would send: a player cannot send the Android side's messages.
    static string Send(string path, string message, string arg)
    {
        GameObject go = Find(path);
        // The typed argument is converted before matching, because Equals between boxed values
        // needs matching types. A typed 3 becomes an int.
        if (!SentByAButton(go, message, arg == null ? null : Arg(arg)))
            return "no button on the screen sends " + message + (arg == null ? "" : " " + arg) + " to " + path;
        // DontRequireReceiver lets a message that no script handles pass without an error.
        if (arg == null) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
        else go.SendMessage(message, Arg(arg), SendMessageOptions.DontRequireReceiver);
        Frames(2);
        return "";
    }

    // A button: an active component whose collider is on, with a target (itself when none), the function it sends
    // there with its argument (a map button's mission; the others send their own object, which no one types).
    static bool SentByAButton(GameObject go, string message, object arg)
    {
        // Any active behaviour with public fields named target and functionName counts as a
        // button, if its object is active and not switched off.
        foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
        {
            FieldInfo target = b.GetType().GetField("target"), function = b.GetType().GetField("functionName");
            if (target == null || function == null || !b.gameObject.activeInHierarchy || Off(b.gameObject)) continue;
            GameObject t = target.GetValue(b) as GameObject;
            // Only a MapButton carries an argument. So a send with an argument can match only map
            // buttons, and a send without one matches only the others, because Equals(null, null)
            // is true.
            object sent = b is MapButton ? (object)((MapButton)b).missionIndex : null;
            // An empty target means the button sends to its own object.
            if ((t == null ? b.gameObject : t) == go && message == (string)function.GetValue(b) && Equals(arg, sent)) return true;
        }
        return false;
    }

    /// <summary>
    /// The order is int, then float, then bool, then string: 2 becomes an int, 2.5 and 1e3 become
    /// floats, True becomes a bool, and anything else stays text.
    /// </summary>
    static object Arg(string s)
    {
        int i; float f; bool b;
        if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
        if (bool.TryParse(s, out b)) return b;
        return s;
    }

    static string Click(string path)
    {
        GameObject go = Find(path);
        // Unlike send, click does not check that the object is a button; it only refuses one whose
        // collider is off.
        if (Off(go)) return path + " is switched off: it takes no touch";
        // The messages go in the order a real touch makes them, and each passes whether or not a
        // script handles it.
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        Frames(2);
        return "";
    }

    public static string Show(string under = null)
    {
        StringBuilder sb = new StringBuilder("== " + Application.loadedLevelName + " ==\n");
        // An unknown object makes Find throw, and Run shows its message.
        IEnumerable<Transform> roots = under != null ? new[] { Find(under).transform } : Roots();
        foreach (Transform t in roots) Walk(t, Path(t), sb);
        // TrimEnd drops the last newline, so an empty screen is just the header line.
        return sb.ToString().TrimEnd();
    }

    public static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

    // A button on the screen: a collider that is on, under a UI root, with a behaviour that takes its touches; a popup's
    // cover only stops them.
    public static bool IsButton(Transform t)
    {
        // A popup's cover has only a BoxCollider and no behaviour, so it is not listed as a
        // button.
        return t.GetComponent<Collider>() != null && t.GetComponent<MonoBehaviour>() != null && !Off(t.gameObject) && t.root.GetComponent<UIRoot>() != null;
    }

    static void Walk(Transform t, string path, StringBuilder sb)
    {
        // An inactive object hides its whole subtree.
        if (!t.gameObject.activeSelf) return;
        UILabel label = t.GetComponent<UILabel>();
        // Newlines are written as \n so each entry stays on one line. Hidden labels (alpha 0) and
        // empty labels are skipped.
        if (label != null && label.enabled && label.alpha > 0f && !string.IsNullOrEmpty(label.text)) sb.Append(path).Append(": \"").Append(label.text.Replace("\n", "\\n")).Append("\"\n");
        Renderer mesh = t.GetComponent<Renderer>();
        if (mesh != null && mesh.enabled) sb.Append(path).Append(" (mesh)\n");
        UISprite sprite = t.GetComponent<UISprite>();
        if (sprite != null && sprite.enabled && sprite.alpha > 0f && !string.IsNullOrEmpty(sprite.spriteName)) sb.Append(path).Append(" [").Append(sprite.spriteName).Append("]\n");
        // Rotations are reported only under a UI root.
        bool ui = t.root.GetComponent<UIRoot>() != null;
        if (IsButton(t)) sb.Append(path).Append(" (button)\n");
        // What the game turns on the screen (a wheel): its angle in degrees.
        int rot = (int)Math.Round(t.localEulerAngles.z) % 360;
        // Rounding before the modulo keeps a z of 359.6 from showing, because it rounds to 360 and
        // % 360 makes it 0. A z of 90.4 shows as 90.
        if (rot != 0 && ui) sb.Append(path).Append(" [rot ").Append(rot).Append("]\n");
        // Each child's path is built on its parent's, in the same child order that All walks.
        foreach (Transform c in t) Walk(c, path + "/" + c.name, sb);
    }
}
