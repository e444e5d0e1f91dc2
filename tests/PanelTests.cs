// The panels around play and csPanelManager.changePanel:
// hints, prompts, help, pause, zoom, options and progress, sound and music.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using PS = csPanelManager.PanelStates;

/// <summary>
/// Drives the game's panels through Run commands (clicks, keys, frame waits and static calls) and
/// checks the log in output, csPanelManager.panelState, PlayerPrefs, the clipboard, the camera and
/// the music source. Each test starts from the menu or from a level built by PlayLevel or PlayRows,
/// then walks one group of panels in order. Later steps rely on what earlier ones left behind, such
/// as a board replayed after a win, a completed level or muted music. Shown reports whether a panel
/// path is active, so the same test can check both the new panel and the old one.
/// </summary>
public class PanelTests : GameTest
{
    /// <summary>
    /// Walks changePanel round the menu, options, pause, win, lose and level select, checking that
    /// each switch fills in the new panel's text and hides the panel it left.
    /// </summary>
    [Fact]
    public void ChangePanelShowsEachPanelAndRunsItsShowMethod()
    {
        ToMenu();
        Run("click Canvas/Panel_Menu/Btn_Options");
        Assert.Equal(PS.Options, csPanelManager.panelState);
        Assert.Contains("Canvas/Panel_Options/Text_Progress: 0 levels complete. (0%)", output);
        Assert.False(Shown("Canvas/Panel_Menu"));
        Run("click Canvas/Panel_Options/Btn_Back");
        Assert.Equal(PS.Menu, csPanelManager.panelState);
        Assert.Contains("Canvas/Panel_Menu/Text_DemoWarning: Demo version", output);
        Assert.False(Shown("Canvas/Panel_Options"));

        // The single '.' on this board is the hole that the later Right steps walk into, so one
        // board covers both the win path and the lose path.
        PlayRows("     ", "     ", "   . ", "     ", "     ");
        Assert.False(Shown("Canvas/Panel_Menu"));
        Run("click Canvas/Panel_Playing/Btn_Pause");
        Assert.Equal(PS.Paused, csPanelManager.panelState);
        Assert.Matches("Panel_Playing/Panel_Paused/Text_Detail: .+", output);
        Assert.True(Shown("Canvas/Panel_Playing/Panel_SideGame"));
        Run("click Canvas/Panel_Playing/Panel_Paused/Btn_Resume");
        Assert.Equal(PS.Playing, csPanelManager.panelState);
        Assert.False(Shown("Canvas/Panel_Playing/Panel_Paused"));

        // Key 7 and 30 frames end on the win panel; the random-play status subpanel stays hidden
        // because this is not a random-play board.
        Run("key 7", "wait 30");
        Assert.Equal(PS.WinLevel, csPanelManager.panelState);
        Assert.Matches("Panel_Playing/Panel_WinLevel/Text_Win: .+", output);
        Assert.False(Shown("Canvas/Panel_Playing/Panel_WinLevel/SubPanel_RPStatus"));
        // Replay restarts the same board, so the hole is still there for the lose path that
        // follows.
        Run("click Canvas/Panel_Playing/Panel_WinLevel/Btn_Replay");
        Assert.False(Shown("Canvas/Panel_Playing/Panel_WinLevel"));

        Run("key Right 5", "wait 60");     // into the hole
        Assert.Equal(PS.LoseLevel, csPanelManager.panelState);
        Assert.Contains("Panel_LoseLevel/Text_DeathHeading: You Died", output);
        Assert.True(Shown("Canvas/Panel_Playing/Panel_LoseLevel/SubPanel_StandardLevel_Buttons"));
        Assert.False(Shown("Canvas/Panel_Playing/Panel_LoseLevel/SubPanel_RandomPlay_Buttons"));
        // From the lose panel the standard-level Level Select button leaves the Playing panel
        // entirely, and the level list is rebuilt with all 162 buttons.
        Run("click Canvas/Panel_Playing/Panel_LoseLevel/SubPanel_StandardLevel_Buttons/Btn_LevelSelect");
        Assert.Equal(PS.LevelSelect, csPanelManager.panelState);
        Assert.False(Shown("Canvas/Panel_Playing"));
        Assert.Contains("Content/ButtonLevelSelect(Clone)[0..161]/Text: 1, 2,", output);
    }

    /// <summary>
    /// The hint panel on level one opens by itself, shows two hints with a counter, closes by
    /// sliding out, and reopens from the Hint button.
    /// </summary>
    [Fact]
    public void HintsOpenOnLevelOneAndStepThroughItsHints()
    {
        PlayLevel(1);
        // The 118 frames, then 2 more, pin down when the automatic opening happens: still Playing
        // at frame 118 and showing Hints by frame 120.
        Run("wait 118");
        Assert.Equal(PS.Playing, csPanelManager.panelState);
        Run("wait 2");
        Assert.Equal(PS.Hints, csPanelManager.panelState);
        Assert.Contains("Panel_Hints/Text_Hint: Get BOTH cats to clear the level.", output);
        Assert.Contains("Panel_Hints/Text_Progress: 1/2", output);
        Run("click Canvas/Panel_Playing/Panel_Hints/Btn_NextHint");
        Assert.Contains("Panel_Hints/Text_Hint: Some levels will have basic hints first", output);
        Assert.Contains("Panel_Hints/Text_Progress: 2/2", output);
        // The 11 frames after Close let the slide-out finish before the panel is checked as
        // hidden.
        Run("click Canvas/Panel_Playing/Panel_Hints/Btn_Close", "wait 11");
        Assert.Equal(PS.Playing, csPanelManager.panelState);
        Assert.False(Shown("Canvas/Panel_Playing/Panel_Hints"));      // slid out
        Run("click Canvas/Panel_Playing/Btn_Hint");
        Assert.Equal(PS.Hints, csPanelManager.panelState);
        Assert.Contains("Panel_Hints/Text_Progress: 1/2", output);   // after the last, the first again
    }

    [Fact]
    public void PromptsShowOnceEachAndOneWaitsWhileAnotherIsOpen()
    {
        PlayRows("     ", "     ", "2  24", "     ", "     ");
        Run("key Right 5", "wait 5");
        Assert.Equal(PS.Prompts, csPanelManager.panelState);
        Assert.Contains("Panel_Prompts/Text_Prompt: Power: Dig", output);
        Run("click Canvas/Panel_Playing/Panel_Prompts/Btn_OK");
        Assert.Equal(PS.Playing, csPanelManager.panelState);

        // Picking up the second power opens its own prompt; the "more than one Power" prompt is
        // queued and opens only 29 frames after OK (Playing at 27, Prompts at 29).
        Run("key Right 5", "wait 5");        // Jump: its prompt, and the two-powers prompt waits
        Assert.Contains("Panel_Prompts/Text_Prompt: Power: Jump", output);
        Run("click Canvas/Panel_Playing/Panel_Prompts/Btn_OK", "wait 27");
        Assert.Equal(PS.Playing, csPanelManager.panelState);
        Run("wait 2");
        Assert.Equal(PS.Prompts, csPanelManager.panelState);
        Assert.Contains("Panel_Prompts/Text_Prompt: You have more than one Power", output);
        Run("click Canvas/Panel_Playing/Panel_Prompts/Btn_OK");

        // Picking up Dig a second time opens no prompt, because each prompt is shown only once per
        // play.
        Run("key Right 5", "wait 45");      // a second Dig: both prompts were shown already
        Assert.Equal(PS.Playing, csPanelManager.panelState);
        Assert.False(Shown("Canvas/Panel_Playing/Panel_Prompts"));
    }

    /// <summary>
    /// Help has one tab per role, and the Blocks tab also lists Item types; items must follow
    /// csStatics.blockTypes order with no extra item, and only one tab may appear in the log at a
    /// time.
    /// </summary>
    [Fact]
    public void HelpListsEveryBlockType_EscapePauses_ZoomChangesTheView()
    {
        PlayRows("     ", "     ", "     ", "     ", "     ");
        Run("click Canvas/Panel_Playing/Btn_Help");
        Assert.Equal(PS.Help, csPanelManager.panelState);
        var roles = new[] { ("Blocks", csStatics.blockTypeRoles.Floor), ("Animals", csStatics.blockTypeRoles.Animal), ("Powers", csStatics.blockTypeRoles.Power) };
        foreach (var (tab, role) in roles)
        {
            Run("click Canvas/Panel_Playing/Panel_Help/Btn_" + tab);
            var types = csStatics.blockTypes.Where(b => b.role == role || role == csStatics.blockTypeRoles.Floor && b.role == csStatics.blockTypeRoles.Item).ToList();
            for (int i = 0; i < types.Count; i++)
            {
                Assert.Contains("Tab_" + tab + "/HelpItem(Clone)[" + i + "]/Name: " + types[i].name + "\n", output);
                Assert.Contains("Tab_" + tab + "/HelpItem(Clone)[" + i + "]/Description: " + types[i].description + "\n", output);
            }
            Assert.DoesNotContain("HelpItem(Clone)[" + types.Count + "]", output);
            Assert.Single(roles, r => output.Contains("/Tab_" + r.Item1 + "/"));
        }
        // Each tab's child count less one must equal 29, 7 and 16, in the order of roles.
        Assert.Equal(new[] { 29, 7, 16 }, roles.Select(r => Engine.RootObjects().First(g => g.name == "Canvas").transform
            .Find("Panel_Playing/Panel_Help/Tab_" + r.Item1).childCount - 1));
        Run("click Canvas/Panel_Playing/Panel_Help/Btn_Close");
        Assert.Equal(PS.Playing, csPanelManager.panelState);
        Assert.False(Shown("Canvas/Panel_Playing/Panel_Help"));

        Run("key Escape");
        Assert.Equal(PS.Paused, csPanelManager.panelState);
        Assert.Matches("Panel_Paused/Text_Detail: .+", output);
        // Zoom moves the field of view in steps of 10.5 from 47.5: ZoomIn gives 58, and two
        // ZoomOuts give 47.5 and then 37.
        Run("click Canvas/Panel_Playing/Panel_Paused/Btn_Resume", "wait 90");    // past the first turn
        Assert.Equal(47.5f, csCamera.gameCam.fieldOfView, 3);
        Run("click Canvas/Panel_Playing/Btn_ZoomIn");
        Assert.Equal(58f, csCamera.gameCam.fieldOfView, 3);
        Run("click Canvas/Panel_Playing/Btn_ZoomOut", "click Canvas/Panel_Playing/Btn_ZoomOut");
        Assert.Equal(37f, csCamera.gameCam.fieldOfView, 3);
        Run("click Canvas/Panel_Playing/Btn_ZoomOut", "click Canvas/Panel_Playing/Btn_ZoomOut");
        // One more ZoomOut would reach 26.5, so the view stops at 30, and the second press leaves
        // it there.
        Assert.Equal(30f, csCamera.gameCam.fieldOfView, 3);     // no nearer than 30
    }

    [Fact]
    public void OptionsShowProgress_ResetIt_MuteAndUnmuteMusic()
    {
        PlayLevel(1);
        Run("key 7", "wait 30", "click Canvas/Panel_Playing/Panel_WinLevel/Btn_Menu", "click Canvas/Panel_Menu/Btn_Options");
        // The percent is rounded down: 1 of 162 levels is about 0.6% and shows 0%, while 2 levels
        // later show 1%.
        Assert.Contains("Canvas/Panel_Options/Text_Progress: 1 levels complete. (0%)", output);
        Run("click Canvas/Panel_Options/Btn_Reset");
        Assert.Contains("Sounds: play SFX/explode", output);
        Assert.Contains("Canvas/Panel_Options/Text_Progress: 0 levels complete. (0%)", output);
        // Reset writes zeros rather than deleting the keys; the -1 default would show through for
        // a deleted key.
        Assert.Equal(new[] { 0, 0, 0 }, new[] { "Completed_WrapArtist", "CatCount", "CompletedCount" }.Select(k => PlayerPrefs.GetInt(k, -1)));

        Run("click Canvas/Panel_Options/Button_Mute");
        Assert.Contains("MusicManager: stop", output);
        Assert.Contains("Canvas/Panel_Options/Button_Mute/Text: Unmute Music", output);
        // While muted, starting level 2 and quitting back start no track; unmuting then plays the
        // menu melody at once.
        Run("call csMain.FinishedSelectingLevel 2", "wait 30", "click Canvas/Panel_Playing/Btn_Quit", "wait 31");
        Assert.DoesNotContain("MusicManager: play", output);     // muted: no new track
        Run("call csPanelManager.LevelSelect_PressBack", "click Canvas/Panel_Menu/Btn_Options", "click Canvas/Panel_Options/Button_Mute");
        Assert.Contains("MusicManager: play SFX/Music/russianMaze_full", output);
        Assert.Contains("Canvas/Panel_Options/Button_Mute/Text: Mute Music", output);
    }

    [Fact]
    public void ProgressSavedToTheClipboardLoadsIntoAFreshGame_ResetClearsIt()
    {
        PlayLevel(1);
        Run("key 7", "wait 30", "click Canvas/Panel_Playing/Panel_WinLevel/Btn_Menu", "click Canvas/Panel_Menu/Btn_Options",
            "click Canvas/Panel_Options/Btn_SaveProgress");
        // The save format is comma-ended entries: a completed level as Completed_ plus its id with
        // no value, and counters as name_value.
        Assert.Equal("Completed_WrapArtist,CatCount_2,GoldCount_0,CompletedCount_1,", GUIUtility.systemCopyBuffer);
        Assert.Contains("Canvas/Panel_Options/Text_Message: Copied to clipboard.", output);

        // Deleting the prefs file before Restart gives a fresh game, so any progress now comes
        // only from the clipboard.
        File.Delete(prefsFile);
        Restart();
        ToMenu();
        Run("click Canvas/Panel_Menu/Btn_Options");
        Assert.Contains("Text_Progress: 0 levels complete. (0%)", output);
        Run("click Canvas/Panel_Options/Btn_LoadProgress");
        Assert.Contains("Text_Progress: 1 levels complete. (0%)", output);
        Assert.Contains("Text_Message: Copied from clipboard.", output);
        Assert.Equal(new[] { 1, 2, 0, 1 }, new[] { "Completed_WrapArtist", "CatCount", "GoldCount", "CompletedCount" }.Select(k => PlayerPrefs.GetInt(k, -1)));

        // Loading a second string merges with what is stored: CatCount stays 2, GoldCount becomes
        // 4, and the completed count rises to 2.
        Run("clipboard ArchUnlocked_3,Completed_NotEverest,GoldCount_4,");
        Run("click Canvas/Panel_Options/Btn_LoadProgress");
        Assert.Contains("Text_Progress: 2 levels complete. (1%)", output);
        Assert.Equal(new[] { 1, 4, 2 }, new[] { "ArchUnlocked_3", "GoldCount", "CatCount" }.Select(k => PlayerPrefs.GetInt(k, -1)));

        Run("click Canvas/Panel_Options/Btn_Reset", "click Canvas/Panel_Options/Btn_SaveProgress");
        // After Reset, no Completed_ or ArchUnlocked_ entry is saved, only the three counters at
        // zero.
        Assert.Equal("CatCount_0,GoldCount_0,CompletedCount_0,", GUIUtility.systemCopyBuffer);

        // Every level comes back, those whose titles hold commas too.
        Run("call csLevelManager.ResetProgress true", "click Canvas/Panel_Options/Btn_SaveProgress",
            "click Canvas/Panel_Options/Btn_Reset", "click Canvas/Panel_Options/Btn_LoadProgress");
        // A full save must load back all 162 levels, which shows that the comma-separated format
        // survives titles containing commas.
        Assert.Contains("Text_Progress: 162 levels complete. (100%)", output);
    }

    [Fact]
    public void EachSoundPlaysItsClip_MusicStartsFadesAndStops()
    {
        ToMenu();
        var silent = new[] { csSounds.SoundNames.Hint, csSounds.SoundNames.Gun, csSounds.SoundNames.Shh, csSounds.SoundNames.SonicAchievement };
        foreach (csSounds.SoundNames s in System.Enum.GetValues(typeof(csSounds.SoundNames)))
        {
            Run("call csSounds.PlaySound " + s);
            // A count of exactly one per sound shows that output holds only the latest Run's log;
            // the four listed names play no clip.
            Assert.Equal(silent.Contains(s) ? 0 : 1, output.Split('\n').Count(l => l.StartsWith("Sounds: play SFX/")));
        }
        Assert.Contains("Sounds: play SFX/Music/russianMaze_full\n", Run("call csSounds.PlaySound MainMelody"));
        Assert.Contains("Sounds: play SFX/wolfAttack\n", Run("call csSounds.PlaySound WolfEating"));
        // Scream picks one of five clips at random, so twelve calls must all match that pattern
        // and give more than two different clips.
        var screams = Enumerable.Range(0, 12).Select(i => Run("call csSounds.PlaySound Scream").Split('\n')[0]).ToList();
        Assert.All(screams, l => Assert.Matches("^Sounds: play SFX/femScream[1-5]$", l));
        Assert.True(screams.Distinct().Count() > 2);

        // StartMusic with true fades the old track first: 10 frames in, the volume is between 0.1
        // and 0.9 and nothing is logged yet.
        Run("call csMusicManager.StartMusic Tranquil true", "wait 10");
        Assert.InRange(csMusicManager._.aud.volume, 0.1f, 0.9f);      // fading out the old track
        Assert.DoesNotContain("MusicManager", output);
        Run("wait 10");
        // After the fade, the old track stops before the new one starts, and the volume is back at
        // 1.
        Assert.Contains("MusicManager: stop\nMusicManager: play SFX/Music/MobMelody\n", output);
        Assert.Equal(1f, csMusicManager._.aud.volume);
        // Without the second argument the new track starts straight away.
        Assert.Contains("MusicManager: play SFX/Music/lullaby\n", Run("call csMusicManager.StartMusic Lullaby"));
        Assert.Contains("MusicManager: stop\n", Run("call csMusicManager.StopMusic"));
        Assert.False(csMusicManager._.aud.isPlaying);
    }
}
