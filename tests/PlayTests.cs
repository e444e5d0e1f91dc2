// Playing a standard level and the step that rolls the board under the girl:
// directions, wrapping, climbing, ice, force arrows, jumps, water, winning and losing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using B = csStatics.blockTypeNames;

public class PlayTests : GameTest
{
    const string Lose = "Canvas/Panel_Playing/Panel_LoseLevel/";

    /// <summary>One step a key: held for 5 frames (a step takes about five), then 5 more.</summary>
    void Go(params string[] keys)
    {
        // One call per key: each key is held 5 frames and then 5 frames pass, so each key gives
        // one step. `output` is replaced on every `Run`, so after `Go` with several keys it holds
        // only the last key's printout. The death cases below add `output` after each single-key
        // `Go` for that reason.
        foreach (string k in keys) Run("key " + k + " 5", "wait 5");
    }

    /// <summary>Closes the prompt if one is open (play pauses under it).</summary>
    void Ok()
    {
        // This only acts when the prompt state is current, so tests can call it after a step that
        // may or may not have raised a prompt.
        if (csPanelManager.panelState == csPanelManager.PanelStates.Prompts) Run("call csPanelManager.HidePrompt");
    }

    /// <summary>The text the host prints for the Text at this path, null if none shows.</summary>
    static string Shown(string path)
    {
        // Within this class this hides the base `Shown` and reads printed text instead of an
        // object's visibility. For example, the screen line
        // "Canvas/Panel_Playing/Panel_SideGame/Cats: Cats: 0/1" gives "Cats: 0/1". It returns null
        // when no line starts with the path and ": ", so callers write ?? "" before StartsWith.
        return Host.Screen().Split('\n').Where(l => l.StartsWith(path + ": ")).Select(l => l.Substring(path.Length + 2)).FirstOrDefault();
    }

    /// <summary>Every line a random pick can give, as the host prints it.</summary>
    static HashSet<string> Lines(Func<string> pick)
    {
        // The picker is drawn 300 times and each line is normalised the way the host prints it:
        // trimmed, CR removed and newlines joined with " | ". A shown text is then checked to be a
        // member of this set.
        return new HashSet<string>(Enumerable.Range(0, 300).Select(i => pick().Trim().Replace("\r", "").Replace("\n", " | ")));
    }

    /// <summary>Level 2 becomes these rows (as PlayRows makes it) for the next BeginLife.</summary>
    static void SetRows(params string[] rows)
    {
        // This sets up the level as `PlayRows` does but does not start play. 'G', 'S' and 'T'
        // count as cats and 'g' as gold, so rows holding one 'S' and one 'g' give catTarget 1 and
        // goldTarget 1.
        csLevelData level = csLevelManager.GetLevel(2);
        level.blocks = rows.ToList();
        level.catTarget = rows.Sum(r => r.Count(ch => ch == 'G' || ch == 'S' || ch == 'T'));
        level.goldTarget = rows.Sum(r => r.Count(ch => ch == 'g'));
    }

    [Fact]
    public void AStandardLevelIsBuiltFromItsLettersAndWonOnceEveryCatAndGoldIsTaken()
    {
        // The cat sits just right of the centre and the gold below that. Right takes the cat, then
        // Down takes the gold.
        PlayRows("     ", "     ", "   S ", "   g ", "X    ");
        Assert.Contains("analytics: LevelStart NotEverest", output);
        Assert.Equal(new[] { "     ", "     ", "  $S ", "   g ", "X    " }, Board());
        Assert.Equal("Cats: 0/1", Shown("Canvas/Panel_Playing/Panel_SideGame/Cats"));
        Assert.Equal("Gold: 0/1", Shown("Canvas/Panel_Playing/Panel_SideGame/Gold"));
        Assert.Equal("Level: 2", Shown("Canvas/Panel_Playing/Panel_SideGame/Panel_SL/Level"));
        Assert.Equal("Not Everest", Shown("Canvas/Panel_Playing/Panel_SideGame/Panel_SL/LevelName"));

        Go("Right");
        Assert.Equal("Cats: 1/1", Shown("Canvas/Panel_Playing/Panel_SideGame/Cats"));
        Vector3 bloom = Engine.RootObjects().Single(g => g.name == "BloomEffect(Clone)").transform.Find("Bloom").localScale;
        Assert.InRange(bloom.x, 1.0001f, 1.01f);          // the bloom swells a little each frame
        Ok();
        // The cat is taken but the gold is not, and play continues, so a win needs every cat and
        // every gold.
        Run("wait 40");   // the gold is still out: no win yet
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
        Go("Down");
        Assert.Equal("Gold: 1/1", Shown("Canvas/Panel_Playing/Panel_SideGame/Gold"));
        Run("wait 40");
        Assert.Equal(csPanelManager.PanelStates.WinLevel, csPanelManager.panelState);
        Assert.Contains(Shown("Canvas/Panel_Playing/Panel_WinLevel/Text_Win"), Lines(csDialogs.GetWinText));
        // After the first win each of the four counters is 1.
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "Completed_NotEverest", "CatCount", "GoldCount", "CompletedCount" }.Select(k => PlayerPrefs.GetInt(k)));

        // Won again: nothing more is added.
        Run("click Canvas/Panel_Playing/Panel_WinLevel/Btn_Replay", "key 7", "wait 40");
        Assert.Equal(csPanelManager.PanelStates.WinLevel, csPanelManager.panelState);
        // The level was won a second time by Replay and debug key 7, yet the counters stay at 1,
        // so a level already completed adds nothing.
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "Completed_NotEverest", "CatCount", "GoldCount", "CompletedCount" }.Select(k => PlayerPrefs.GetInt(k)));
    }

    [Fact]
    public void RestartQuitPreviousLevelLevelSelectAndMenu()
    {
        PlayRows("X    ", "     ", "     ", "     ", "   S ");
        string[] start = Board();
        Go("Right");
        Assert.NotEqual(start, Board());
        // `Board` after Restart must equal the `Board` taken before the step, so Restart rebuilds
        // the level's rows from scratch.
        Run("click Canvas/Panel_Playing/Btn_Restart", "wait 35");
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
        Assert.Equal(start, Board());

        // Quit from a standard level goes back to the level select panel.
        Run("click Canvas/Panel_Playing/Btn_Quit", "wait 35");
        Assert.Equal(csPanelManager.PanelStates.LevelSelect, csPanelManager.panelState);

        // PressPlay replays level 2, which is still current. `StartPreviousLevel` then moves to
        // level 1.
        Run("call csPanelManager.LevelSelect_PressPlay", "call csMain.StartPreviousLevel");
        Assert.Equal("Level: 1", Shown("Canvas/Panel_Playing/Panel_SideGame/Panel_SL/Level"));
        Assert.Equal("Wrap Artist", Shown("Canvas/Panel_Playing/Panel_SideGame/Panel_SL/LevelName"));
        Run("call csMain.StartPreviousLevel");   // level 1 wraps to the last
        Assert.Equal("Level: 162", Shown("Canvas/Panel_Playing/Panel_SideGame/Panel_SL/Level"));
        // Index 161 is level 162, the last entry of levelData.
        Assert.Equal(csLevelManager.levelData[161].title, Shown("Canvas/Panel_Playing/Panel_SideGame/Panel_SL/LevelName"));
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);

        Run("call csMain.GotoLevelSelect");
        Assert.Equal(csPanelManager.PanelStates.LevelSelect, csPanelManager.panelState);
        Run("call csMain.FinishGame");
        Assert.Equal(csPanelManager.PanelStates.Menu, csPanelManager.panelState);
    }

    [Fact]
    public void EachWayToDieShowsYouDiedWithThatCausesLine()
    {
        // Each command is a key for `Go`, a "wait n" for the host, or "Ok" to close a prompt.
        var cases = new (csGirl.CauseOfLiveOver cause, string[] rows, string[] cmds)[]
        {
            (csGirl.CauseOfLiveOver.Eaten, new[] { "     ", "     ", "   b ", "     ", "S    " }, new[] { "Right" }),
            (csGirl.CauseOfLiveOver.Gored, new[] { "     ", "     ", "   B ", "     ", "S    " }, new[] { "Right" }),
            (csGirl.CauseOfLiveOver.Spidered, new[] { "     ", "     ", "   P ", "     ", "S    " }, new[] { "Right" }),
            (csGirl.CauseOfLiveOver.Wolfed, new[] { "     ", "     ", "   l ", "     ", "S    " }, new[] { "Right" }),
            (csGirl.CauseOfLiveOver.Trapped, new[] { "     ", "     ", "   t ", "     ", "S    " }, new[] { "Right" }),
            (csGirl.CauseOfLiveOver.Fell, new[] { "     ", "     ", "   . ", "     ", "S    " }, new[] { "Right" }),
            // Alight in fire, she burns up some 200 frames later.
            (csGirl.CauseOfLiveOver.Burned, new[] { "     ", "     ", "   f ", "     ", "S    " }, new[] { "Right", "wait 210" }),
            // A laser's beam burns her at once.
            (csGirl.CauseOfLiveOver.Burned, new[] { "   * ", "     ", "     ", "     ", "S    " }, new[] { "Right" }),
            // A mine she steps beside ticks for three seconds, then blows up.
            (csGirl.CauseOfLiveOver.Exploded, new[] { "     ", "   m ", "     ", "     ", "S    " }, new[] { "Right", "wait 100" }),
            // The fire reaches the cat; taking the gold then ends the level lost.
            (csGirl.CauseOfLiveOver.LostGoldCat, new[] { "Sf   ", "     ", "   g ", "     ", "     " }, new[] { "wait 200", "Ok", "Right", "Ok" }),
        };
        // Only the first case starts through `PlayRows`. Each later case begins on the previous
        // case's lose panel, sets level 2's rows and clicks Retry, which rebuilds the board from
        // those rows.
        bool first = true;
        foreach (var (cause, rows, cmds) in cases)
        {
            if (first) PlayRows(rows);
            else { SetRows(rows); Run("click " + Lose + "SubPanel_StandardLevel_Buttons/Btn_Retry"); }
            first = false;
            string said = "";
            foreach (string c in cmds)
            {
                if (c == "Ok") Ok();
                else if (c.StartsWith("wait")) said += Run(c);
                else { Go(c); said += output; }
            }
            said += Run("wait 35");
            // The failure message names the case's cause and the state actually reached.
            Assert.True(csPanelManager.PanelStates.LoseLevel == csPanelManager.panelState, cause + ": " + csPanelManager.panelState);
            Assert.Equal("You Died", Shown(Lose + "Text_DeathHeading"));
            Assert.Contains(Shown(Lose + "Text_DeathDescription"), Lines(() => csDialogs.GetDeathMessage(cause)));
            Assert.NotEqual("", Shown(Lose + "Text_DeathDescription"));
        }
    }

    [Fact]
    public void InvincibleSheKeepsPlayingAfterADeathUntilToggledOff()
    {
        PlayRows("     ", "     ", "   b ", "   . ", "S    ");
        // Key 8 is pressed once here and once more before the Down step. Between the presses, the
        // step onto 'b' leaves the state Playing.
        Run("key 8");
        Go("Right");
        Run("wait 35");
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
        Run("key 8");
        Go("Down");   // she can still move: into the hole, and now she dies
        Run("wait 35");
        Assert.Equal(csPanelManager.PanelStates.LoseLevel, csPanelManager.panelState);
        Assert.Contains(Shown(Lose + "Text_DeathDescription"), Lines(() => csDialogs.GetDeathMessage(csGirl.CauseOfLiveOver.Fell)));
    }

    [Fact]
    public void DebugKeysDescribeCompleteAllWinAndGiveAllPowers()
    {
        PlayRows("     ", "     ", "     ", "     ", "S    ");
        // The girl's description goes to the engine log on standard error, so it is captured by
        // `RunLogged` and not read from the screen.
        Assert.Contains("-Girl:\n2,2,_,0", RunLogged("key 1"));

        Run("key 9");
        Assert.StartsWith("Power: All", Shown("Canvas/Panel_Playing/Panel_Prompts/Text_Prompt") ?? "");
        Ok();
        // Every power name after the enum's first, plus the four listed names, must show its
        // Backing object on the side panel.
        foreach (var n in Enum.GetNames(typeof(csPowerManager.ActivePowerNames)).Skip(1).Concat(new[] { "CatFood", "Skates", "Slippers", "Stealth" }))
            Assert.True(csPanel_SideGame._.transform.Find("ButtonPower_" + n + "/Backing").gameObject.activeSelf, n);

        Run("key 6");
        // Key 6 writes Completed_ with value 1 for every level id in levelData.
        Assert.All(csLevelManager.levelData, l => Assert.Equal(1, PlayerPrefs.GetInt("Completed_" + l.id)));
        Run("key 7", "wait 35");
        Assert.Equal(csPanelManager.PanelStates.WinLevel, csPanelManager.panelState);
    }

    [Fact]
    public void EachStepRollsTheBlockThatWayUnderHerAndTheBoardWraps()
    {
        // A step rolls the board under her while she stays in the centre. Right shifts every row
        // one column left and column 0 wraps to column 4, so "X    " becomes "    X" and the 'x'
        // that was to her right is now under her.
        PlayRows("X    ", "  w  ", " ~ x ", "  d  ", "     ");
        Go("Right");
        Assert.Equal(B.HalfFixed, Under());
        Assert.Equal(new[] { "    X", " w   ", "~ $  ", " d   ", "     " }, Board());
        // This traces back and forth from there. Left puts her on the space again, Down on 'd', Up
        // on the space, Up on 'w', Down on the space, and Left brings the '~' from column 1 under
        // her.
        foreach (var (key, under) in new[] { ("Left", B.Space), ("Down", B.HalfWood), ("Up", B.Space), ("Up", B.HalfWall), ("Down", B.Space), ("Left", B.Water) })
        {
            Go(key);
            Assert.True(under == Under(), key + ": " + Under());
        }
    }

    [Fact]
    public void WallsStopHerAndJumpCarriesHerPastThemAcrossTheEdge()
    {
        // Up takes the '4' above her, rolling row 1 into the centre row as "~ $WW". A plain Right
        // is then refused by the wall, so that row does not change.
        PlayRows("     ", "~ 4WW", "     ", "     ", "S    ");
        Go("Up");   // takes the Jump power
        Ok();
        Go("Right");
        Assert.Equal(B.Space, Under());
        Assert.Equal("~ $WW", Board()[2]);
        Go("Z+Right");
        Assert.Equal(B.Water, Under());
        // The jump shifts the row three columns: new column i takes old column (i+3) mod 5. So "~
        // $WW" becomes "WW$  ", and the water from column 0 ends up under her.
        Assert.Equal("WW$  ", Board()[2]);
    }

    [Fact]
    public void ClimbsOneHeightAtMostAndDropsAnyHeight()
    {
        // In the centre row "~w wW", the steps take her onto 'w' and then 'W'. The third Right
        // wraps column 0's '~' under her, and the last Right, onto 'w', is refused, so she stays
        // on water.
        PlayRows("     ", "  W  ", "~w wW", "     ", "S    ");
        foreach (var (key, under) in new[] { ("Up", B.Space), ("Right", B.HalfWall), ("Right", B.Wall), ("Right", B.Water), ("Right", B.Water) })
        {
            Go(key);   // ground to wall: no; 0 to 1, 1 to 2: yes; 2 down to water -1: yes; -1 to 1: no
            Assert.True(under == Under(), key + ": " + Under());
        }
    }

    [Fact]
    public void ForceArrowsPushHerTheirWayAndIceSlidesHerOn()
    {
        PlayRows("     ", " wiix", " ^   ", "     ", "S    ");
        Go("Left");    // onto the up arrow, pushed up onto the half wall
        Assert.Equal(B.HalfWall, Under());
        // One key press, then 20 frames with no key held, is enough for the ice to carry her two
        // more blocks.
        Run("key Right 5", "wait 20");   // one key: over both ice blocks onto the half metal
        Assert.Equal(B.HalfFixed, Under());
    }

    [Fact]
    public void CatsSheCarriesEscapeInWater()
    {
        // The first Right takes the cat beside her; the second steps onto the '~' that follows it.
        PlayRows("     ", "     ", "   S~", "     ", "S    ");
        Go("Right");
        Assert.Equal("Cats: 1/2", Shown("Canvas/Panel_Playing/Panel_SideGame/Cats"));
        Ok();
        Go("Right");
        Assert.StartsWith("Cats are not big fans of water", Shown("Canvas/Panel_Playing/Panel_Prompts/Text_Prompt") ?? "");
        Ok();
        Run("wait 20");
        Assert.Equal("Cats: 0/2", Shown("Canvas/Panel_Playing/Panel_SideGame/Cats"));
        // This counts cats in the items of all 25 slots. Both cats are back on the board: the one
        // that escaped and the untouched 'S' in the bottom row.
        Assert.Equal(2, Enumerable.Range(0, 5).Sum(r => Enumerable.Range(0, 5).Count(c => csBlockManager.slots[r][c].block.item.containsCat)));
    }
}
