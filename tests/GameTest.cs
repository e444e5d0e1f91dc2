// What every test starts from: a fresh start of the game through the host, as if the program had
// just been launched, with its own PlayerPrefs file, an empty clipboard and a seeded Random.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
    protected string output;

    protected GameTest()
    {
        GUIUtility.systemCopyBuffer = "";
        Restart();
    }

    /// <summary>The program started again: only the PlayerPrefs file and the clipboard are kept.</summary>
    protected void Restart()
    {
        Engine.Reset();
        ResetStatics();
        PlayerPrefs.FilePath = prefsFile;
        UnityEngine.Random.InitState(1);
        output = Host.Init();
    }

    public void Dispose() { File.Delete(prefsFile); }

    static Dictionary<FieldInfo, object> pristine;

    /// <summary>The game's static fields back to what a new process has: their values as first
    /// initialised are kept once, and collections are copied, so each test starts unplayed.</summary>
    static void ResetStatics()
    {
        if (pristine == null)
        {
            pristine = new Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(csMain).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
            {
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) pristine[f] = Copy(f.GetValue(null));
            }
        }
        foreach (var p in pristine) p.Key.SetValue(null, Copy(p.Value));
    }

    static object Copy(object v)
    {
        if (v is Array a) return a.Clone();
        return v is ICollection ? Activator.CreateInstance(v.GetType(), v) : v;
    }

    /// <summary>Runs host commands and returns what they printed (the last screen at its end).</summary>
    protected string Run(params string[] commands)
    {
        output = string.Concat(commands.Select(Host.Run));
        return output;
    }

    /// <summary>Runs host commands and returns the engine log lines they wrote (standard error).</summary>
    protected string RunLogged(params string[] commands)
    {
        TextWriter err = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try { Run(commands); } finally { Console.SetError(err); }
        return log.ToString();
    }

    /// <summary>The intro skipped: the Menu panel.</summary>
    protected void ToMenu()
    {
        Run("wait 61", "key Space", "wait 2");
        Assert.Equal(csPanelManager.PanelStates.Menu, csPanelManager.panelState);
    }

    /// <summary>Plays standard level n as the level select panel's Play does.</summary>
    protected void PlayLevel(int n)
    {
        ToMenu();
        csCurrentLevel.currentLevelNum = n;
        Run("call csPanelManager.LevelSelect_PressPlay");
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
    }

    /// <summary>Plays a small square board given by its rows (level letters; the girl starts in the
    /// centre), in place of level 2, with the cat and gold targets counted as the level list does.</summary>
    protected void PlayRows(params string[] rows)
    {
        csLevelData level = csLevelManager.GetLevel(2);
        level.blocks = rows.ToList();
        level.catTarget = rows.Sum(r => r.Count(ch => ch == 'G' || ch == 'S' || ch == 'T'));
        level.goldTarget = rows.Sum(r => r.Count(ch => ch == 'g'));
        PlayLevel(2);
    }

    /// <summary>Whether the object at this path (names from a root) is shown.</summary>
    protected static bool Shown(string path)
    {
        string[] names = path.Split('/');
        Transform t = Engine.RootObjects().First(g => g.name == names[0]).transform;
        return t.Find(string.Join("/", names.Skip(1))).gameObject.activeInHierarchy;
    }

    /// <summary>The board as the host prints it: one letter a block, the girl as '$'.</summary>
    protected string[] Board()
    {
        return Host.Screen().Split('\n').Where(l => l.StartsWith("|")).Select(l => l.Trim('|')).ToArray();
    }

    /// <summary>The item (else floor) type of the block at row r, column c of the board.</summary>
    protected static csStatics.blockTypeNames At(int r, int c)
    {
        csBlock b = csBlockManager.slots[r][c].block;
        return b.item.blockTypeName == csStatics.blockTypeNames.Empty ? b.floor.blockTypeName : b.item.blockTypeName;
    }

    /// <summary>The block the girl stands on.</summary>
    protected static csStatics.blockTypeNames Under() { return At(csGirl.r, csGirl.c); }
}
