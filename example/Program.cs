// The start: plays the engine's part (scenes built in code, 30 frames a second) and takes the player's commands on standard input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>
    /// Maps a scene name to the code that builds it. Eight fixed names go to MenuScenes or
    /// LotoScenes, and names shaped like M1N3 (M, digits, N, digits) go to LevelScene.Build. Any
    /// other name gets only Kit.InformationContainer.
    /// </summary>
    public static void Build(string name)
    {
        switch (name)
        {
            case "LogoOnApplicationStart": MenuScenes.Logo(); break;
            case "Language": MenuScenes.Language(); break;
            case "LevelSelection": MenuScenes.LevelSelection(); break;
            case "Credits": MenuScenes.Credits(); break;
            case "LeaderBoard": MenuScenes.LeaderBoard(); break;
            case "EndDemo": MenuScenes.EndDemo(); break;
            case "Loto": LotoScenes.Loto(); break;
            case "Selection": LotoScenes.Selection(); break;
            default:
                if (Regex.IsMatch(name, @"^M\d+N\d+$")) LevelScene.Build(name);
                else Kit.InformationContainer();
                break;
        }
    }

    // A new game: everything cleared, then the first scene, as the phone starts the app.
    public static void Start(string scene = "LogoOnApplicationStart")
    {
        Engine.Reset();
        Engine.SceneBuilder = Build;
        Engine.ResourceProvider = Kit.Placeholder;
        Engine.LoadSceneNow(scene);
        Engine.DrawGizmos();
    }

    /// <summary>
    /// Runs one text command and returns its answer. For example, "load Credits" answers "ok (scene
    /// Credits)", and a missing word gives an "error: ..." answer instead of stopping the loop.
    /// </summary>
    public static string Do(string line)
    {
        var w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // Empty lines and lines starting with # give null, which Main prints nothing for, so
        // command scripts can carry comments.
        if (w.Length == 0 || w[0].StartsWith("#")) return null;
        string before = Application.loadedLevelName;
        string answer;
        try
        {
            switch (w[0])
            {
                case "wait": Engine.Run(F(w[1])); answer = "ok"; break;
                case "touch":
                    // Touch phase and key names are parsed ignoring case. Each input command is
                    // followed by exactly one Engine.Step.
                    Engine.Touch(F(w[1]), F(w[2]), (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true));
                    Engine.Step(); answer = "ok"; break;
                case "mouse": Engine.Mouse(w[1] == "down", F(w[2]), F(w[3])); Engine.Step(); answer = "ok"; break;
                case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Engine.Step(); answer = "ok"; break;
                case "screen": Engine.SetScreen(int.Parse(w[1]), int.Parse(w[2])); answer = "ok"; break;
                case "load": Application.LoadLevel(w[1]); Engine.Step(); Engine.DrawGizmos(); answer = "ok"; break;
                // Everything after the method name is joined back into one argument, so "call T.M
                // some text" passes "some text".
                case "call": answer = Call(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); Engine.Step(); break;
                case "get": answer = Get(w[1]); break;
                case "show": answer = Show(string.Join(" ", w.Skip(1))); break;
                default: answer = "unknown command: " + w[0]; break;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps a thrown exception in TargetInvocationException, so the inner
            // message is shown where there is one.
            answer = "error: " + (e.InnerException ?? e).Message;
        }
        // The scene is named only when it differs from the one before the command; reloading the
        // same scene adds nothing.
        if (Application.loadedLevelName != before) answer += " (scene " + Application.loadedLevelName + ")";
        return answer;
    }

    /// <summary>
    /// Numbers are read in the invariant culture, so "1.5" means one and a half on any machine.
    /// </summary>
    static float F(string s) { return float.Parse(s, Inv); }

    static Type FindType(string name)
    {
        // The game's assembly is searched before Unity's, and by simple name, so the first type
        // called that name wins.
        foreach (var asm in new[] { typeof(SaveManager).Assembly, typeof(GameObject).Assembly })
        {
            var t = asm.GetTypes().FirstOrDefault(x => x.Name == name);
            if (t != null) return t;
        }
        throw new Exception("no type " + name);
    }

    /// <summary>
    /// Gives null for types that are not components. For components, it gives the first one found
    /// on the objects in Engine.Objects order.
    /// </summary>
    static object Target(Type t)
    {
        if (!typeof(Component).IsAssignableFrom(t)) return null;
        foreach (var go in Engine.Objects())
        {
            var c = go.GetComponent(t);
            if (c != null) return c;
        }
        throw new Exception("no " + t.Name + " in scene " + Application.loadedLevelName);
    }

    // The object at that whole path, else the first at the end of it, active or not (as `show` and a button's ARG find it).
    public static GameObject Find(string path)
    {
        // Trimming slashes makes "/UI Root/X/" equal "UI Root/X".
        string p = path.Trim('/');
        // The whole path is tried first, then a suffix at a slash boundary. So "Credits/Back"
        // finds "UI Root/Credits/Back", but "ack" finds nothing, because "/ack" is not an ending
        // there.
        return Engine.Objects().FirstOrDefault(go => PathOf(go.transform) == p)
            ?? Engine.Objects().FirstOrDefault(go => ("/" + PathOf(go.transform)).EndsWith("/" + p))
            ?? throw new Exception("nothing at " + path);
    }

    /// <summary>
    /// Joins the names from the root down with "/".
    /// </summary>
    static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

    static string Call(string what, string arg)
    {
        int dot = what.IndexOf('.');
        var t = FindType(what.Substring(0, dot));
        string name = what.Substring(dot + 1);
        // Overloads are ranked by how far their parameter count is from the number of arguments
        // given, 0 or 1. With an argument, a one-parameter method beats both zero- and
        // two-parameter ones. Stable ordering keeps reflection's order on ties.
        var m = t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .Where(x => x.Name == name).OrderBy(x => Math.Abs(x.GetParameters().Length - (arg == null ? 0 : 1))).First();
        var target = m.IsStatic ? null : Target(t);
        var ps = m.GetParameters();
        object[] args = ps.Length == 0 ? new object[0] : new[] { Arg(ps[0].ParameterType, arg) };
        var r = m.Invoke(target, args);
        // A returned IEnumerator is started as a coroutine only when the target is a
        // MonoBehaviour.
        if (r is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
        return "ok";
    }

    /// <summary>
    /// Turns the text into the parameter's type. A GameObject or component is found by path with
    /// Find, enums are parsed ignoring case, and other values go through ChangeType in the
    /// invariant culture.
    /// </summary>
    static object Arg(Type t, string s)
    {
        if (t == typeof(GameObject)) return Find(s);
        if (typeof(Component).IsAssignableFrom(t)) return Find(s).GetComponent(t);
        if (t == typeof(string)) return s;
        if (t.IsEnum) return Enum.Parse(t, s, true);
        return Convert.ChangeType(s, t, Inv);
    }

    static string Get(string what)
    {
        int dot = what.IndexOf('.');
        var t = FindType(what.Substring(0, dot));
        string name = what.Substring(dot + 1);
        const BindingFlags all = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        var f = t.GetField(name, all);
        // A field wins over a property of the same name. Instance members are read from the object
        // Target finds.
        var p = f == null ? t.GetProperty(name, all) : null;
        if (f == null && p == null) throw new Exception("no member " + what);
        bool isStatic = f != null ? f.IsStatic : p.GetGetMethod().IsStatic;
        var target = isStatic ? null : Target(t);
        return what + " = " + Text(f != null ? f.GetValue(target) : p.GetValue(target));
    }

    /// <summary>
    /// The order of checks matters. A string is itself IEnumerable and an IDictionary is too, so
    /// both come before the list case. Floats keep up to three decimals, so 1/3 gives "0.333".
    /// </summary>
    static string Text(object v)
    {
        if (v == null) return "null";
        if (v is string s) return s;
        if (v is IDictionary d)
            return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + ": " + Text(d[k]))) + "}";
        // Unity's == makes a destroyed object compare equal to null, so it prints "null" instead
        // of a name.
        if (v is UnityEngine.Object o) return o == null ? "null" : o.name;
        if (v is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]";
        if (v is float x) return x.ToString("0.###", Inv);
        // A value with a public string field whose name ends in "Name" (case-sensitive) prints
        // that field. Anything else uses its invariant ToString.
        var named = v.GetType().GetFields().FirstOrDefault(f => f.FieldType == typeof(string) && f.Name.EndsWith("Name"));
        return named != null ? (string)named.GetValue(v) : Convert.ToString(v, Inv);
    }

    /// <summary>
    /// Answers with the full path, whether the object is active in the hierarchy, its local
    /// position, rotation and scale, and then a label's quoted text, a sprite's name and the widget
    /// alpha where present.
    /// </summary>
    static string Show(string path)
    {
        var go = Find(path);
        var t = go.transform;
        string s = PathOf(t) + ": " + (go.activeInHierarchy ? "active" : "inactive")
            + " pos " + V(t.localPosition) + " rot " + V(t.localEulerAngles) + " scale " + V(t.localScale);
        var label = go.GetComponent<UILabel>();
        if (label != null) s += " text \"" + label.text + "\"";
        var sprite = go.GetComponent<UISprite>();
        if (sprite != null) s += " sprite " + sprite.spriteName;
        var widget = go.GetComponent<UIWidget>();
        if (widget != null) s += " alpha " + Text(widget.alpha);
        return s;
    }

    /// <summary>
    /// Keeps up to two decimals, so -7.5 prints as "-7.5" and 2 as "2".
    /// </summary>
    static string V(Vector3 v) { return string.Format(Inv, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z); }
}

public static class Program
{
    /// <summary>
    /// Prints the first scene, then one answer per command line until standard input ends, and
    /// finally pauses the engine.
    /// </summary>
    public static void Main()
    {
        Host.Start();
        Console.WriteLine("scene " + Application.loadedLevelName);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var answer = Host.Do(line);
            if (answer != null) Console.WriteLine(answer);
        }
        Engine.Pause();
    }
}
