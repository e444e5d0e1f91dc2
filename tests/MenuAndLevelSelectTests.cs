// The menu, the level select panel of the Game scene and the island level select scene,
// then the island's rules: moves, gateway unlocks and which levels are open.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using PS = csPanelManager.PanelStates;

public class MenuAndLevelSelectTests : GameTest
{
    const string Menu = "Canvas/Panel_Menu/", Select = "Canvas/Panel_LevelSelect/", Island = "Canvas_LevelSelect/";
    const string Side = "Canvas/Panel_Playing/Panel_SideGame/Panel_SL/";

    /// <summary>The root panel shown and the state the panel manager is in.</summary>
    static void Shown(PS panel)
    {
        Assert.Equal(panel, csPanelManager.panelState);
        Assert.Equal("Panel_" + panel, csPanelManager.activeRootPanel.name);
        Assert.True(csPanelManager.activeRootPanel.activeInHierarchy);
    }

    /// <summary>Menu -> Play, the opening scene skipped: the level select panel.</summary>
    void ToLevelSelect()
    {
        Run("click " + Menu + "Btn_Play", "wait 15", "key Space");
        Shown(PS.LevelSelect);
    }

    /// <summary>Clicks level n's button on the level select panel.</summary>
    void ClickLevel(int n) { Run("click " + Select + "Scroll View/Viewport/Content/ButtonLevelSelect(Clone)[" + (n - 1) + "]"); }

    static Color ButtonColour(int n) { return csPanel_LevelSelect.buttons[n - 1].GetComponent<Image>().color; }

    /// <summary>Progress loaded from the clipboard as the Options panel's Load does (the given
    /// levels completed, the cat count, extra entries such as "ArchUnlocked_9"), then the island
    /// level select opened on level at, as Next after a won level does.</summary>
    void ToIsland(int at, int cats, string extra, params int[] done)
    {
        ToMenu();
        Run("clipboard " + string.Concat(done.Select(n => "Completed_" + csLevelManager.GetLevel(n).id + ",")) + extra + ",CatCount_" + cats + ",");
        Run("click " + Menu + "Btn_Options", "click Canvas/Panel_Options/Btn_LoadProgress", "click Canvas/Panel_Options/Btn_Back");
        csCurrentLevel.currentLevelNum = at;
        Run("call csMain.LoadScene_LevelSelect", "wait 8");
        Assert.Contains("scene LevelSelect", output);
    }

    /// <summary>The island's selected level text after the keys, each pressed apart (moves are
    /// limited to one per 0.1 s).</summary>
    string Move(params string[] keys)
    {
        foreach (string k in keys) Run("key " + k, "wait 2");
        return Selected();
    }

    /// <summary>The island's selected level text after clicking level n's tile.</summary>
    string Pick(int n)
    {
        Run("click Island_" + (n - 1) / 9 + "/Tile_" + (n - 1) % 9);
        Assert.Contains("scene LevelSelect", output);
        return Selected();
    }

    string Selected()
    {
        return output.Split('\n').FirstOrDefault(l => l.StartsWith(Island + "Text_SelectedLevel: ")) ?? "";
    }

    // Play is refused in the first two seconds (here while the intro plays), then runs the
    // opening scene, which ends by itself on the level select panel.
    [Fact]
    public void MenuPlayRunsTheOpeningSceneIntoTheLevelSelectPanel()
    {
        Run("wait 30", "call csPanelManager.Menu_PressPlay");
        Assert.Contains("scene Anim_Darkness", output);
        Assert.DoesNotContain("Sounds:", output);
        ToMenu();
        Run("click " + Menu + "Btn_Play");
        Assert.Contains("scene Anim_OpeningScene", output);
        Assert.Contains("MusicManager: play SFX/Music/lullaby", Run("wait 240"));
        Assert.Contains("scene Game  panel LevelSelect", output);
        Shown(PS.LevelSelect);
        Assert.Contains(Select + "SelectedLevel: Level: 1 | Wrap Artist | Difficulty: 1", output);
    }

    // Options, Editor, Random play and About open their panels and Back returns to the menu;
    // the bear run scene comes back to it; Quit ends the host.
    [Fact]
    public void MenuButtonsSwitchPanelsAndQuitEndsTheGame()
    {
        ToMenu();
        GameObject play = GameObject.Find("Btn_Play");
        play.GetComponent<Button>().Select();
        Run("wait 1");
        EventSystem.current.SetSelectedGameObject(null);      // a click on empty space
        Assert.DoesNotContain("Sounds: play SFX/beepMini", Run("wait 1"));
        Assert.Same(play, EventSystem.current.currentSelectedGameObject);    // the button comes back
        foreach (var (button, panel) in new[] { ("Btn_Options", PS.Options), ("Btn_Editor", PS.Editor),
            ("Btn_RandomPlay", PS.RandomPlay), ("Btn_About", PS.About) })
        {
            Run("click " + Menu + button);
            Shown(panel);
            Assert.Contains("Sounds: play SFX/beepRise", output);
            Run("call csPanelManager.ShowMenu");
            Shown(PS.Menu);
        }
        Run("call csMain.LoadScene_BearRun", "wait 2");
        Assert.Contains("scene BearRun", output);
        Run("call csMain.FinishScene_BearRun", "wait 2");
        Assert.Contains("scene Game  panel Menu", output);
        Assert.Contains(Menu + "Text_DemoWarning: Demo version", output);
        Assert.False(Host.Done);
        Run("click " + Menu + "Btn_Quit");
        Assert.True(Host.Done);
    }

    // One button per level, the selection pink, levels of status 1 green, the rest white;
    // a click selects and describes the level, Back goes to the menu, Play starts the level.
    [Fact]
    public void LevelSelectPanelPicksAndPlaysALevel()
    {
        ToMenu();
        ToLevelSelect();
        Assert.Contains("Content/ButtonLevelSelect(Clone)[0..161]/Text: " + string.Join(", ", Enumerable.Range(1, 162)), output);
        Color pink = new Color(1f, 0.5f, 0.5f);
        Assert.Equal(new[] { pink, Color.green, Color.green, Color.white }, new[] { 1, 2, 156, 157 }.Select(ButtonColour));
        ClickLevel(5);
        Assert.Contains(Select + "SelectedLevel: Level: 5 | Nice To Be Popular | Difficulty: 1", output);
        Assert.Equal(new[] { Color.green, pink }, new[] { 1, 5 }.Select(ButtonColour));
        Run("click " + Select + "Btn_Back");
        Shown(PS.Menu);
        ToLevelSelect();
        Run("click " + Select + "Btn_Play");
        Shown(PS.Playing);
        Assert.Contains(Side + "Level: Level: 5", output);
        Assert.Contains(Side + "LevelName: Nice To Be Popular", output);
        Assert.Contains("analytics: LevelStart NiceToBePopular", output);
    }

    // After a round in the editor or in random play, the level select panel's Play (Space)
    // still plays the chosen standard level, not the last mode's board.
    [Fact]
    public void LevelSelectPlaysAStandardLevelAfterEditorOrRandomPlay()
    {
        ToMenu();
        Run("click " + Menu + "Btn_Editor", "call csPanelManager.PlayEditor", "wait 3", "call csPanelManager.Game_PressQuit", "wait 31");
        Shown(PS.Editor);
        PlayChosen(7, "Spiral Chase");
        Run("call csPanelManager.Game_PressQuit", "wait 31", "call csPanelManager.LevelSelect_PressBack");
        Run("click " + Menu + "Btn_RandomPlay", "click Canvas/Panel_RandomPlay/Btn_Play", "wait 3", "call csPanelManager.Game_PressQuit", "wait 31");
        Shown(PS.RandomPlay);
        PlayChosen(8, "Simple Shift");
    }

    /// <summary>Back to the menu, then Play, level n's button and Space: level n is played.</summary>
    void PlayChosen(int n, string title)
    {
        Run("call csPanelManager.ShowMenu");
        ToLevelSelect();
        ClickLevel(n);
        Run("wait 6", "key Space");   // MenuNext is blocked for 0.2 s after the skip
        Shown(PS.Playing);
        Assert.Contains(Side + "Level: Level: " + n, output);
        Assert.Contains(Side + "LevelName: " + title, output);
    }

    // After a won level Next opens the islands on it with its text and the saved progress;
    // arrows move, a locked level is refused, Space plays an open one.
    [Fact]
    public void AfterAWinNextOpensTheIslandsWhereSpacePlaysAnOpenLevel()
    {
        PlayLevel(1);
        Run("key 7", "wait 31", "click Canvas/Panel_Playing/Panel_WinLevel/Btn_Next", "wait 35");
        Assert.Contains("scene LevelSelect", output);
        Assert.Contains(Island + "Text_SelectedLevel: Level: 1 | Wrap Artist | Difficulty: 1   Cats: 2 | Completed", output);
        Assert.Contains(Island + "Text_Progress: Cats: 2 | Gold: 0 | Levels: 1", output);
        Assert.Contains("MusicManager: play SFX/Music/MobMelody", output);
        Assert.Equal(Island + "Text_SelectedLevel: Level: 5 | Nice To Be Popular | Difficulty: 1   Cats: 1 | Locked", Move("Left", "Up"));
        Run("key Space");
        Assert.Contains("Sounds: play SFX/thud", output);
        Assert.Contains("scene LevelSelect", output);
        Assert.Equal(Island + "Text_SelectedLevel: Level: 4 | Iced Ink | Difficulty: 1   Cats: 1", Move("Right"));
        Run("key Space", "wait 2");
        Assert.Contains("scene Game  panel Playing", output);
        Assert.Contains(Side + "Level: Level: 4", output);
        Assert.Contains(Side + "LevelName: Iced Ink", output);
    }

    // The three hints show one per visit, in order, then none; Escape goes back to the menu.
    [Fact]
    public void IslandHintsShowOnceEachAndEscapeReturnsToTheMenu()
    {
        ToMenu();
        foreach (string hint in new[] { "Use the arrow keys to select a level", "Completing a level unlocks levels",
            "You don't have to complete every level", null })
        {
            Run("call csMain.LoadScene_LevelSelect", "wait 35");
            if (hint == null) Assert.DoesNotContain("Text_Hint", output);
            else Assert.Contains(Island + "Panel_LevelSelectHints/Text_Hint: " + hint, output);
            Run("key Escape", "wait 2");
            Assert.Contains("scene Game  panel Menu", output);
            Shown(PS.Menu);
        }
        // PowerB goes back too, on a press: held on from before the scene's first 0.2 s it does not.
        Run("call csMain.LoadScene_LevelSelect");
        Assert.Contains("scene LevelSelect", Run("button PowerB 12"));
        Run("button PowerB", "wait 2");
        Assert.Contains("scene Game  panel Menu", output);
    }

    // Rules: with no tile for the current level the islands open on the first; with fewer levels
    // than tiles the last tiles show the last level.
    [Fact]
    public void IslandsOpenOnTheFirstTileWhenNoneMatchesAndClampTilesPastTheLevels()
    {
        ToMenu();
        csCurrentLevel.currentLevelNum = 0;
        Assert.DoesNotContain("Exception", RunLogged("call csMain.LoadScene_LevelSelect", "wait 8"));
        Assert.Equal(Island + "Text_SelectedLevel: Level: 1 | Wrap Artist | Difficulty: 1   Cats: 2", Selected());
        csLevelManager.levelData.RemoveRange(160, 2);
        Assert.DoesNotContain("Exception", RunLogged("call csMain.LoadScene_LevelSelect", "wait 8"));
        Transform island = Engine.RootObjects().Single(g => g.name == "Island_17").transform;
        Assert.Equal(new[] { 154, 155, 156, 157, 158, 159, 160, 160, 160 },
            island.GetComponent<csFloatStep>().LevelTiles.Select(t => t.index).OrderBy(i => i));
    }

    // Rules: arrows stay inside an island's 3x3 grid (Left raises the column, Up the row), a second
    // press within 0.1 s is ignored, and at an edge only a gateway tile crosses to the next island.
    [Fact]
    public void IslandMovesStayOnTheGridAndCrossAtGateways()
    {
        ToIsland(1, 0, "");
        Assert.Contains("Level: 1 |", Move("Right", "Down"));
        Run("key Left", "key Left", "wait 2");
        Assert.Contains("Level: 2 |", Selected());
        Assert.Contains("Level: 6 |", Move("Left", "Up"));
        Assert.Contains("Level: 9 |", Move("Up"));
        Assert.Contains("Level: 10 |", Move("Up"));
        Assert.Contains("Level: 11 |", Move("Left"));
        Assert.Contains("Level: 9 |", Move("Right", "Down"));
    }

    // Rules: a gateway opens for its cost in cats from its own completed level; too few cats, an
    // uncompleted level or a demo lock is refused; once open the next island's first level plays.
    [Fact]
    public void AGatewayOpensForEnoughCatsFromACompletedLevelOutsideTheDemoLock()
    {
        ToIsland(9, 2, "", 9, 18);
        Assert.Contains(Island + "Text_SelectedArch: Gateway locked | Cost to unlock:3 cats.", output);
        Run("click " + Island + "Btn_UnlockArch");
        Assert.Contains("Sounds: play SFX/thud", output);
        Assert.Equal(2, PlayerPrefs.GetInt("CatCount"));
        PlayerPrefs.SetInt("CatCount", 5);
        Move("Up");
        Run("call csFloat_CanvasManager.Press_UnlockArch");
        Assert.Contains("Sounds: play SFX/thud", output);
        Assert.Contains("Level: 18 |", Move("Left", "Left", "Up", "Up"));
        Assert.Contains(Island + "Text_SelectedArch: Gateway locked | Cost to unlock:3 cats. | LOCKED FOR DEMO", output);
        Run("click " + Island + "Btn_UnlockArch");
        Assert.Contains("Sounds: play SFX/thud", output);
        Assert.Equal(5, PlayerPrefs.GetInt("CatCount"));
        Assert.Contains("Level: 9 |", Move("Down", "Down", "Right", "Right", "Right"));
        Run("click " + Island + "Btn_UnlockArch");
        Assert.Contains("Sounds: play SFX/congrat", output);
        Assert.Contains(Island + "Text_SelectedArch: Gateway unlocked", output);
        Assert.Contains(Island + "Text_Progress: Cats: 2 |", output);
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("CatCount"), PlayerPrefs.GetInt("ArchUnlocked_9")));
        Assert.DoesNotContain("Locked", Move("Up"));
        Run("key Space", "wait 2");
        Assert.Contains(Side + "Level: Level: 10", output);
    }

    // Rules: a level is open when it is the very first, completed, beside a completed level (not
    // diagonally or further), or at a gateway unlocked from a completed level; a level of status 0
    // shows nothing and does not play even when open.
    [Fact]
    public void IslandLevelsOpenBesideCompletedOnesAndAcrossUnlockedGateways()
    {
        ToIsland(1, 0, "ArchUnlocked_9", 5, 9, 156);
        foreach (var (level, open) in new[] { (1, true), (2, true), (3, false), (5, true), (7, false),
            (10, true), (11, false), (19, false), (155, true) })
        {
            string text = Pick(level);
            Assert.Contains("Level: " + level + " |", text);
            Assert.Equal(!open, text.Contains("Locked"));
        }
        Assert.Equal("", Pick(159));
        Run("key Space", "wait 2");
        Assert.DoesNotContain("SFX/thud", output);   // open, refused for its status
        Assert.Contains("scene LevelSelect", output);
    }
}
