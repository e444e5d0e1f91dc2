// The level editor and random play, and the random play rules:
// stages and lives.
using System.Linq;
using UnityEngine;
using Xunit;
using PS = csPanelManager.PanelStates;

public class EditorAndRandomPlayTests : GameTest
{
    /// <summary>
    /// Path prefixes of the editor's button objects; the names that follow are appended directly,
    /// so Pen plus a block type name such as Gold gives that block's palette button.
    /// </summary>
    const string Ed = "Canvas/Panel_Editor/Panel_BoardButtons/Btn_";
    const string Pen = "Canvas/Panel_Editor/Panel_BlockButtons/Btn_Block_";

    /// <summary>Clicks the board block at row r, column c in the editor.</summary>
    void Paint(int r, int c) { Run("click Board/Slidables/bl_" + r + "-" + c + " q4 floor/EditorBlockSelector(Clone)"); }

    /// <summary>
    /// Builds the expected board for a blank square of size n, optionally with row index 1
    /// replaced; for example Rows(7, "  g    ") gives seven rows of seven spaces with the second
    /// row holding gold in column 2, so row1 must itself be n long to stay square.
    /// </summary>
    static string[] Rows(int n, string row1 = null)
    {
        return Enumerable.Range(0, n).Select(r => r == 1 && row1 != null ? row1 : new string(' ', n)).ToArray();
    }

    [Fact]
    public void EditorPaintsWithThePen_ResizesFillsClears_MovesTheFocus()
    {
        ToMenu();
        Run("click Canvas/Panel_Menu/Btn_Editor");
        Assert.Equal(PS.Editor, csPanelManager.panelState);
        Assert.Equal(Rows(7), Board());
        // Each block type must have a palette button showing its label; the trailing newline makes
        // the match exact, so a label that is only a prefix of the printed text fails.
        foreach (csBlockTypeData btd in csStatics.blockTypes)
            Assert.Contains(Pen + btd.name + "/Text: " + btd.label + "\n", output);
        Assert.Contains("Text_BlockDescription: Space | Plain ground you can walk on.", output);
        Run("click " + Pen + "Gold");
        Assert.Contains("Text_BlockDescription: Gold | A chunk of gold to collect so do not push it down a hole.", output);
        Paint(1, 2);
        Assert.Equal(Rows(7, "  g    "), Board());

        // Resizing keeps painted blocks: the gold at (1,2) survives growing to 8 and shrinking
        // back to 5, where the four Smaller clicks stop at the minimum size.
        Run("click " + Ed + "Bigger");
        Assert.Equal(Rows(8, "  g     "), Board());
        Run(Enumerable.Repeat("click " + Ed + "Smaller", 4).ToArray());
        Assert.Equal(Rows(5, "  g  "), Board());           // no smaller than 5
        Run("click " + Ed + "Fill");
        Assert.All(Board(), row => Assert.Equal("ggggg", row));
        Run("click " + Ed + "Clear");
        Assert.Equal(Rows(5), Board());

        // The camera position is captured first so the focus move can be checked in world space:
        // from the centre (2,2) of the 5-board, MoveUp lowers the row to 1 and MoveRight raises
        // the column to 3, while the camera moves up and right.
        Vector3 cam = Camera.main.transform.position;
        Run("click " + Ed + "MoveUp", "click " + Ed + "MoveRight");
        Assert.Equal((1, 3), (csPanel_Editor._.focussedBlock.slot.r, csPanel_Editor._.focussedBlock.slot.c));
        Assert.True(Camera.main.transform.position.y > cam.y && Camera.main.transform.position.x > cam.x);

        // Importing a 15-row board and then pressing Bigger checks the upper size limit: the board
        // stays at 15.
        Run("clipboard " + string.Concat(Rows(15).Select(r => "\"" + r + "\",")), "click " + Ed + "Import", "click " + Ed + "Bigger");
        Assert.Equal(Rows(15), Board());                    // no bigger than 15
    }

    [Fact]
    public void EditorExportsImportsSavesAndLoads_AlsoAfterARestart()
    {
        ToMenu();
        // Loading before anything has been saved leaves the default empty 7-board.
        Run("click Canvas/Panel_Menu/Btn_Editor", "click " + Ed + "Load");    // nothing saved yet
        Assert.Equal(Rows(7), Board());
        Run("click " + Pen + "Gold");
        Paint(1, 2);
        Run("click " + Ed + "Export");
        // Export writes each row quoted, followed by a comma and a CRLF, so the clipboard text is
        // exactly seven such lines.
        Assert.Equal(string.Concat(Rows(7, "  g    ").Select(r => "\"" + r + "\",\r\n")), GUIUtility.systemCopyBuffer);
        Assert.Contains("Panel_Feedback/Text_Feedback: Exported to clipboard.", output);
        Run("wait 60");
        Assert.False(Shown("Canvas/Panel_Editor/Panel_Feedback"));

        // Two rows of three cells are not square, so the import is refused and the painted board
        // is kept.
        Run("clipboard \"www\",\"w w\",", "click " + Ed + "Import");      // not square: refused
        Assert.Equal(Rows(7, "  g    "), Board());
        GUIUtility.systemCopyBuffer = "";
        Run("click " + Ed + "Import");                                  // nothing to import: refused
        Assert.Equal(Rows(7, "  g    "), Board());
        string[] five = { "wwwww", "w   w", "w G w", "w   w", "wwwww" };
        Run("clipboard " + string.Concat(five.Select(r => "\"" + r + "\",")), "click " + Ed + "Import");
        Assert.Equal(five, Board());
        Assert.Contains("Text_Feedback: Imported from clipboard.", output);

        Run("click " + Ed + "Save", "click " + Ed + "Clear");
        Assert.Contains("Text_Feedback: Saved.", output);
        Assert.Equal(Rows(5), Board());
        Run("click " + Ed + "Load");
        Assert.Equal(five, Board());
        Assert.Contains("Text_Feedback: Loaded.", output);

        // Restart keeps only the PlayerPrefs file and the clipboard, so the editor opens blank
        // again while Load still finds the saved board.
        Restart();
        ToMenu();
        Run("click Canvas/Panel_Menu/Btn_Editor");
        Assert.Equal(Rows(7), Board());
        Run("click " + Ed + "Load");
        Assert.Equal(five, Board());
    }

    [Fact]
    public void EditorPlaysItsBoardAndComesBackAfterTheRound()
    {
        ToMenu();
        Run("click Canvas/Panel_Menu/Btn_Editor", "click " + Pen + "Cat");
        Paint(1, 1);
        Run("click " + Ed + "Play");
        Assert.Equal(PS.Playing, csPanelManager.panelState);
        // The painted cat shows as G at (1,1), and the girl ('$') starts at (3,3), the centre of
        // the 7-board.
        Assert.Equal(new[] { "       ", " G     ", "       ", "   $   " }, Board().Take(4));
        Run("click Canvas/Panel_Playing/Btn_Hint");       // no hints outside the standard levels
        Assert.Equal(PS.Playing, csPanelManager.panelState);
        // Pressing 7 and then running 30 frames is what brings the WinLevel state here, without
        // playing the board out.
        Run("key 7", "wait 30");
        Assert.Equal(PS.WinLevel, csPanelManager.panelState);
        Assert.False(csLevelManager.levelData[0].completed);     // an editor win registers no progress
        // Each key is read with a default of 0, so a missing key also passes; all three must stay
        // at zero after an editor win.
        Assert.Equal(new[] { 0, 0, 0 }, new[] { "Completed_", "CatCount", "CompletedCount" }.Select(k => PlayerPrefs.GetInt(k, 0)));
        Run("click Canvas/Panel_Playing/Panel_WinLevel/Btn_Next");
        Assert.Equal(PS.Editor, csPanelManager.panelState);
        Assert.Equal(Rows(7, " G     "), Board());
        // Assert.Single requires the cat pen button to appear on exactly one printed line, so
        // returning to the editor draws its palette once, not twice.
        Assert.Single(output.Split('\n'), l => l.Contains("/Btn_Block_Cat/"));     // the palette drawn afresh
    }

    [Fact]
    public void RandomPlaySlidersShowPercent_PlayBuildsARandomBoard_AWinAdvancesTheStage()
    {
        ToMenu();
        Run("click Canvas/Panel_Menu/Btn_RandomPlay");
        Assert.Equal(PS.RandomPlay, csPanelManager.panelState);
        Assert.Contains("Text_MonsterDensity: 10%", output);
        Assert.Contains("Text_MonsterVariety: 10%", output);
        Run("set Canvas/Panel_RandomPlay/Slider_MonsterDensity 0.55", "set Canvas/Panel_RandomPlay/Slider_MonsterVariety 1");
        Assert.Contains("Text_MonsterDensity: 55%", output);
        Assert.Contains("Text_MonsterVariety: 100%", output);

        // The logged monster count traced: Lerp(3, 20, 0.055) = 3 + 17 × 0.055 = 3.935, where
        // 0.055 is 0.1 times the 0.55 density slider.
        Assert.Contains("mons ct 3.935", RunLogged("click Canvas/Panel_RandomPlay/Btn_Play"));          // built at stage 1: Lerp(3, 20, 0.1 * 0.55)
        Assert.Equal(PS.Playing, csPanelManager.panelState);
        string[] board = Board();
        Assert.Equal(13, board.Length);
        Assert.All(board, row => Assert.Equal(13, row.Length));
        // The generated board is 13 by 13, and the girl's cell at its centre is expected to be a
        // half wall.
        Assert.Equal(csStatics.blockTypeNames.HalfWall, Under());      // the centre is always a half wall
        Assert.Contains("Panel_RP/Stage: Stage: 1", output);
        Assert.Contains("Panel_RP/Lives: Lives: 3", output);

        Run("key 7", "wait 30");
        Assert.Equal(PS.WinLevel, csPanelManager.panelState);
        Assert.True(Shown("Canvas/Panel_Playing/Panel_WinLevel/SubPanel_RPStatus"));
        Run("click Canvas/Panel_Playing/Panel_WinLevel/Btn_Next");
        Assert.Equal(PS.Playing, csPanelManager.panelState);
        Assert.Contains("Panel_RP/Stage: Stage: 2", output);
        Assert.Contains("Panel_RP/Lives: Lives: 3", output);
        // Advancing a stage builds a fresh board, so it must differ from the stage-1 board while
        // lives stay at 3.
        Assert.NotEqual(board, Board());
    }

    /// <summary>Replays the current random level with a hole to the right of the girl and steps
    /// into it.</summary>
    void DieInRandomPlay()
    {
        // Overwrites the random level's rows with a 5-board whose hole sits at (2,3), right of the
        // girl at the centre (2,2); RestartLevel then rebuilds from these rows, so one step right
        // drops her in.
        csPanel_RandomPlay._.LevelData.blocks = new[] { "     ", "     ", "   . ", "     ", "     " }.ToList();
        Run("call csMain.RestartLevel", "key Right 5", "wait 60");
        Assert.Equal(PS.LoseLevel, csPanelManager.panelState);
    }

    [Fact]
    public void RandomPlayLossesAndRestartsCostLives_WithNoneLeftTheRunEnds()
    {
        ToMenu();
        Run("click Canvas/Panel_Menu/Btn_RandomPlay", "click Canvas/Panel_RandomPlay/Btn_Play");
        string[] board = Board();
        // A restart costs a life (3 to 2) but rebuilds the identical level.
        Run("click Canvas/Panel_Playing/Btn_Restart", "wait 30");
        Assert.Contains("Panel_RP/Lives: Lives: 2", output);
        Assert.Equal(board, Board());                    // the same level again

        DieInRandomPlay();
        Assert.Contains("Panel_LoseLevel/Text_DeathHeading: You Died", output);
        Assert.True(Shown("Canvas/Panel_Playing/Panel_LoseLevel/SubPanel_RandomPlay_Buttons"));
        Assert.False(Shown("Canvas/Panel_Playing/Panel_LoseLevel/SubPanel_StandardLevel_Buttons"));
        Run("click Canvas/Panel_Playing/Panel_LoseLevel/SubPanel_RandomPlay_Buttons/Btn_Retry");
        Assert.Equal(PS.Playing, csPanelManager.panelState);
        Assert.Contains("Panel_RP/Lives: Lives: 1", output);
        // Thirteen rows tells this board apart from the 5-row death board, so Retry has generated
        // a new level.
        Assert.Equal(13, Board().Length);                // a new random level

        DieInRandomPlay();
        Run("click Canvas/Panel_Playing/Panel_LoseLevel/SubPanel_RandomPlay_Buttons/Btn_Retry");
        // With one life left, dying and retrying ends the run instead of starting another level.
        Assert.Equal(PS.RandomPlay_Finished, csPanelManager.panelState);
        // The run ended while still on stage 1, which the finished panel reports out of 10.
        Assert.Contains("Text_Description: You reached stage: 1 out of 10", output);
        Assert.True(Shown("Canvas/Panel_RandomPlay_Finished/Subpanel_Lose"));
        Assert.False(Shown("Canvas/Panel_RandomPlay_Finished/Subpanel_Win"));
        Run("click Canvas/Panel_RandomPlay_Finished/Btn_Next");
        Assert.Equal(PS.RandomPlay, csPanelManager.panelState);

        // Starting play from the RandomPlay panel after a finished run begins afresh with three
        // lives.
        Run("click Canvas/Panel_RandomPlay/Btn_Play");   // a new run: three lives again
        Assert.Contains("Panel_RP/Lives: Lives: 3", output);
        Run("click Canvas/Panel_Playing/Btn_Quit", "wait 30");
        Assert.Equal(PS.RandomPlay, csPanelManager.panelState);
        // Quitting mid-level also costs a life, and the count of 2 is still held after returning
        // to the panel.
        Assert.Equal(2, csCurrentLevel.lives);
        Run("click Canvas/Panel_RandomPlay/Btn_Play");
        DieInRandomPlay();
        Run("click Canvas/Panel_Playing/Panel_LoseLevel/SubPanel_RandomPlay_Buttons/Btn_Quit");
        Assert.Equal(PS.RandomPlay, csPanelManager.panelState);
        // Quitting from the lose panel clears the random-play game state.
        Assert.Equal(csCurrentLevel.RPGameStates.None, csCurrentLevel.RPGameState);
    }

    [Fact]
    public void RandomPlayWonAtStageTen()
    {
        ToMenu();
        Run("click Canvas/Panel_Menu/Btn_RandomPlay", "click Canvas/Panel_RandomPlay/Btn_Play");
        // Eight wins carry the run from stage 1 to stage 9; the win that follows, at stage 10,
        // finishes the run.
        for (int stage = 2; stage <= 9; stage++)
        {
            Run("key 7", "wait 30", "click Canvas/Panel_Playing/Panel_WinLevel/Btn_Next");
            Assert.Contains("Panel_RP/Stage: Stage: " + stage, output);
        }
        Run("key 7", "wait 30", "click Canvas/Panel_Playing/Panel_WinLevel/Btn_Next");
        Assert.Equal(PS.RandomPlay_Finished, csPanelManager.panelState);
        Assert.Contains("Text_Description: You reached stage: 10 out of 10", output);
        Assert.True(Shown("Canvas/Panel_RandomPlay_Finished/Subpanel_Win"));
        Assert.False(Shown("Canvas/Panel_RandomPlay_Finished/Subpanel_Lose"));
    }
}
