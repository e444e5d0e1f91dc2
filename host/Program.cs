// The start program: plays the engine's part through the stand-in (stubs/UnityEngine). It registers the
// scenes and prefabs, loads "Game", then runs frames as typed commands ask, one command a line, from
// standard input or the file named as the first argument, and prints what the screen shows after each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        bool echo = args.Length > 0 || Console.IsInputRedirected;
        Console.Write(Host.Init());
        string line;
        while (!Host.Done && (line = input.ReadLine()) != null)
        {
            if (echo && line.Trim() != "" && !line.Trim().StartsWith("#")) Console.WriteLine("> " + line.Trim());
            Console.Write(Host.Run(line));
        }
    }
}

/// <summary>What the start program does, callable from tests: register everything, run one command,
/// print the screen.</summary>
public static class Host
{
    static bool quit;
    /// <summary>True after the quit command or Application.Quit.</summary>
    public static bool Done { get { return quit || Engine.QuitRequested; } }

    /// <summary>Registers the scenes and prefabs, loads "Game" and runs its first frame; returns
    /// what that frame printed and the screen.</summary>
    public static string Init()
    {
        quit = false;
        Engine.RegisterScene("Game", GameScene.Build);
        Engine.RegisterScene("Anim_Darkness", Scenes.Anim_Darkness);
        Engine.RegisterScene("Anim_OpeningScene", Scenes.Anim_OpeningScene);
        Engine.RegisterScene("LevelSelect", Scenes.LevelSelect);
        Engine.RegisterScene("BearRun", Scenes.BearRun);
        Prefabs.Register();
        Engine.LoadScene("Game");
        StringBuilder sb = new StringBuilder();
        Frames(1, sb);
        return sb.Append(Screen()).ToString();
    }

    /// <summary>Runs one command line and returns what it printed: the sound, music and analytics
    /// lines of its frames, then the screen (or a message for a bad command).</summary>
    public static string Run(string line)
    {
        line = line.Trim();
        int sp = line.IndexOf(' ');
        string cmd = sp < 0 ? line : line.Substring(0, sp);
        string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
        if (cmd != "clipboard" && rest.Contains('#')) rest = rest.Substring(0, rest.IndexOf('#')).Trim();
        if (cmd == "" || cmd.StartsWith("#")) return "";
        string[] a = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        StringBuilder sb = new StringBuilder();
        try
        {
            switch (cmd)
            {
                case "key":
                    KeyCode[] keys = a[0].Split('+').Select(Key).ToArray();
                    foreach (KeyCode k in keys) Engine.Press(k);
                    Frames(a.Length > 1 ? int.Parse(a[1]) : 1, sb);
                    foreach (KeyCode k in keys) Engine.Release(k);
                    Frames(1, sb);
                    break;
                case "hold": Engine.Press(Key(a[0])); Frames(1, sb); break;
                case "release": Engine.Release(Key(a[0])); Frames(1, sb); break;
                case "button":
                    Engine.PressButton(a[0]);
                    Frames(a.Length > 1 ? int.Parse(a[1]) : 1, sb);
                    Engine.ReleaseButton(a[0]);
                    Frames(1, sb);
                    break;
                case "wait": Frames(int.Parse(a[0]), sb); break;
                case "call":
                    string said = Call(a[0], a.Skip(1).ToArray());
                    if (said != null && !said.StartsWith("=>")) return said + "\n";
                    if (said != null) sb.Append(said + "\n");
                    Frames(1, sb);
                    break;
                case "click":
                case "set":
                    string path = cmd == "set" ? rest.Substring(0, rest.LastIndexOf(' ')) : rest;
                    GameObject go = Find(path);
                    if (go == null || !go.activeInHierarchy) return (go == null ? "no object: " : "not active: ") + path + "\n";
                    string failed = cmd == "set" ? Set(go, a.Last()) : Click(go);
                    if (failed != null) return failed + ": " + path + "\n";
                    Frames(1, sb);
                    break;
                case "clipboard":
                    if (rest == "") sb.Append("clipboard: " + GUIUtility.systemCopyBuffer + "\n");
                    else GUIUtility.systemCopyBuffer = rest;
                    break;
                case "show": break;
                case "quit": quit = true; return "";
                default: return "unknown command: " + cmd + "\n";
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            return "bad arguments: " + line + " (" + e.Message + ")\n";
        }
        return sb.Append(Screen()).ToString();
    }

    /// <summary>Frame, scene and panel state, the text of every active Text by its path, and the board
    /// while one is built (one character per block, the girl as '$').</summary>
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("frame " + Engine.FrameCount + "  scene " + SceneManager.GetActiveScene().name
            + "  panel " + csPanelManager.panelState + "\n");
        List<(string, string)> texts = new List<(string, string)>();
        Texts(Engine.RootObjects(), "", texts);
        // A run of same-named siblings with a text each prints as one line, e.g.
        // "Content/Button[0..2]/Text: 1, 2, 3".
        for (int i = 0, j; i < texts.Count; i = j)
        {
            Match m = Regex.Match(texts[i].Item1, @"^(.*)\[(\d+)\](.*)$");
            int k = m.Success ? int.Parse(m.Groups[2].Value) : 0;
            Func<int, string> at = n => m.Groups[1].Value + "[" + n + "]" + m.Groups[3].Value;
            for (j = i + 1; m.Success && j < texts.Count && texts[j].Item1 == at(k + j - i); j++) { }
            string path = j - i > 1 ? m.Groups[1].Value + "[" + k + ".." + (k + j - i - 1) + "]" + m.Groups[3].Value : texts[i].Item1;
            sb.Append(path + ": " + string.Join(", ", texts.Skip(i).Take(j - i).Select(x => x.Item2)) + "\n");
        }
        List<List<csSlot>> slots = csBlockManager.slots;
        if (csBoard._ != null && csBoard._.gameObject.activeInHierarchy && slots != null && slots.Count > 0
            && slots[0][0].block.goFloors != null && slots[0][0].block.goFloors[0] != null)
        {
            bool girl = csGirl.go != null && csGirl.go.activeInHierarchy;
            for (int r = 0; r < slots.Count; r++)
            {
                sb.Append("|");
                for (int c = 0; c < slots[r].Count; c++)
                    sb.Append(girl && r == csGirl.r && c == csGirl.c ? "$" : Letter(slots[r][c].block));
                sb.Append("|\n");
            }
        }
        return sb.ToString();
    }

    static string Letter(csBlock block)
    {
        if (block.item == null) return "?";
        csStatics.blockTypeNames name = block.item.blockTypeName == csStatics.blockTypeNames.Empty
            ? block.floor.blockTypeName : block.item.blockTypeName;
        return name == csStatics.blockTypeNames.None ? "?" : csStatics.GetBlockTypeFromName(name).letter;
    }

    /// <summary>The path and text (rich text tags dropped, lines joined by " | ") of every active Text,
    /// in hierarchy order.</summary>
    static void Texts(List<GameObject> level, string prefix, List<(string, string)> texts)
    {
        foreach (var (go, name) in Named(level))
        {
            if (!go.activeInHierarchy) continue;
            Text t = go.GetComponent<Text>();
            if (t != null && t.enabled && t.text != "")
                texts.Add((prefix + name, Regex.Replace(t.text, "<[^>]*>", "").Trim().Replace("\r", "").Replace("\n", " | ")));
            Texts(Children(go), prefix + name + "/", texts);
        }
    }

    /// <summary>Each object with its path segment: its name, and [k] for the k-th (from 0) of
    /// same-named siblings.</summary>
    static IEnumerable<(GameObject, string)> Named(List<GameObject> level)
    {
        Dictionary<string, int> count = level.GroupBy(g => g.name).ToDictionary(x => x.Key, x => x.Count());
        Dictionary<string, int> seen = new Dictionary<string, int>();
        foreach (GameObject go in level)
        {
            int k;
            seen.TryGetValue(go.name, out k);
            seen[go.name] = k + 1;
            yield return (go, count[go.name] > 1 ? go.name + "[" + k + "]" : go.name);
        }
    }

    static List<GameObject> Children(GameObject go)
    {
        return Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject).ToList();
    }

    /// <summary>A scene object by its path of names from a root, e.g. "Canvas/Panel_Menu/Button[2]".</summary>
    static GameObject Find(string path)
    {
        List<GameObject> level = Engine.RootObjects();
        GameObject go = null;
        foreach (string seg in path.Split('/'))
        {
            go = Named(level).Where(x => x.Item2 == seg || x.Item1.name == seg).Select(x => x.Item1).FirstOrDefault();
            if (go == null) return null;
            level = Children(go);
        }
        return go;
    }

    /// <summary>A click as the event system gives it: OnPointerClick (a Button's runs its onClick) on
    /// the object or its nearest parent that has a handler, else the object's OnMouseDown.</summary>
    static string Click(GameObject go)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            IPointerClickHandler[] handlers = t.gameObject.GetComponents<IPointerClickHandler>();
            foreach (IPointerClickHandler h in handlers) h.OnPointerClick(new PointerEventData());
            if (handlers.Length > 0) return null;
        }
        foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = b.GetType().GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) { m.Invoke(b, null); return null; }
        }
        return "nothing to click";
    }

    static string Set(GameObject go, string value)
    {
        Slider s = go.GetComponent<Slider>();
        if (s == null) return "no slider";
        s.value = float.Parse(value, CultureInfo.InvariantCulture);
        return null;
    }

    /// <summary>What a scene button wired to Type.Method does: the method on the live component of
    /// that type, or the static method, with args converted to its parameter types.</summary>
    static string Call(string typeMethod, string[] args)
    {
        int dot = typeMethod.LastIndexOf('.');
        Type type = dot < 0 ? null : typeof(csMain).Assembly.GetType(typeMethod.Substring(0, dot));
        if (type == null) return "unknown type: " + typeMethod;
        string name = typeMethod.Substring(dot + 1);
        foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Where(m => m.Name == name))
        {
            ParameterInfo[] ps = m.GetParameters();
            if (args.Length > ps.Length || args.Length < ps.Count(p => !p.IsOptional)) continue;
            object[] values = new object[ps.Length];
            try
            {
                for (int i = 0; i < ps.Length; i++)
                    values[i] = i >= args.Length ? ps[i].DefaultValue
                        : ps[i].ParameterType.IsEnum ? Enum.Parse(ps[i].ParameterType, args[i], true)
                        : Convert.ChangeType(args[i], ps[i].ParameterType, CultureInfo.InvariantCulture);
            }
            catch (Exception) { continue; }
            object target = m.IsStatic ? null : Engine.FindObject(type);
            if (!m.IsStatic && target == null) return "no live " + type.Name;
            object r;
            try { r = m.Invoke(target, values); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return "=> " + e.InnerException.GetType().Name + ": " + e.InnerException.Message; }
            if (r is IEnumerator co && target is MonoBehaviour mb) mb.StartCoroutine(co);
            return m.ReturnType == typeof(void) || r is IEnumerator ? null : "=> " + r;
        }
        return "no method " + name + " taking " + args.Length + " argument(s) in " + type.Name;
    }

    static KeyCode Key(string k)
    {
        foreach (string name in new[] { k, k + "Arrow", "Alpha" + k })
            foreach (KeyCode code in Enum.GetValues(typeof(KeyCode)))
                if (string.Equals(code.ToString(), name, StringComparison.OrdinalIgnoreCase)) return code;
        throw new ArgumentException("unknown key " + k);
    }

    /// <summary>Runs n frames, passing on the lines audio and analytics printed.</summary>
    static void Frames(int n, StringBuilder sb)
    {
        for (int i = 0; i < n && !Done; i++)
        {
            try { Engine.Step(); }
            catch (Exception e) { Debug.LogException(e); sb.Append("exception: " + e.Message + "\n"); }
            foreach (string s in Engine.Output) sb.Append(s + "\n");
            Engine.Output.Clear();
        }
    }
}
