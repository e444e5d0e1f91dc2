// The board's own rules, turn by turn, on small boards (the girl in the centre; the board
// rolls under her, so after a step everything shifts one cell the other way).
using System.Collections.Generic;
using System.Linq;
using Xunit;
using N = csStatics.blockTypeNames;

public class BoardRuleTests : GameTest
{
    static csBlock B(int r, int c) { return csBlockManager.slots[r][c].block; }

    /// <summary>Runs frames until the board has taken n more once-a-second turns.</summary>
    void Turns(int n)
    {
        int t = csCurrentLevel._TurnCount + n;
        while (csCurrentLevel._TurnCount < t) Run("wait 1");
    }

    /// <summary>Gains a power as stepping onto it does, and closes its prompt.</summary>
    void Give(N power)
    {
        csPowerManager.GainPower(power);
        Run("wait 1", "call csPanelManager.HidePrompt");
    }

    static (int r, int c) Find(N type)
    {
        for (int r = 0; r < csBlockManager.levelSize; r++)
            for (int c = 0; c < csBlockManager.levelSize; c++)
                if (At(r, c) == type) return (r, c);
        return (-1, -1);
    }

    /// <summary>The shortest signed step from a to b on the wrapping board.</summary>
    static (int r, int c) Step((int r, int c) a, (int r, int c) b)
    {
        int n = csBlockManager.levelSize;
        int W(int d) { d = ((d % n) + n) % n; return d > n / 2 ? d - n : d; }
        return (W(b.r - a.r), W(b.c - a.c));
    }

    static int Dist((int r, int c) p) { var s = Step(p, (csGirl.r, csGirl.c)); return System.Math.Abs(s.r) + System.Math.Abs(s.c); }

    static string Lasers()
    {
        int n = csBlockManager.levelSize;
        return string.Join("\n", Enumerable.Range(0, n).Select(r =>
            string.Concat(Enumerable.Range(0, n).Select(c => "OVHB"[(int)B(r, c).LaserStatus]))));
    }

    // ---- turns -------------------------------------------------------------------------------

    [Fact]
    public void TheBoardTakesATurnEachSecondAfterTheGrace()
    {
        PlayRows("fD   ", "     ", "     ", "     ", "  b  ");
        string[] start = Board();
        Run("wait 80");
        Assert.Equal(start, Board());                 // nothing stirs in the first three seconds
        Run("wait 15");
        Assert.Equal(new[] { "ff   ", "     ", "  $  ", "  b  ", "     " }, Board());
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
        Turns(1);
        Run("wait 35");                               // the bear steps onto her: eaten
        Assert.Equal(csPanelManager.PanelStates.LoseLevel, csPanelManager.panelState);
    }

    // ---- animals -----------------------------------------------------------------------------

    [Fact]
    public void BearsSeekHerThroughWaterWolvesShunItCatsFlee()
    {
        PlayRows("W    ", "l~   ", "W   G", "b~   ", "W   G");
        Turns(1);
        Assert.Equal(N.Bear, At(3, 1));               // the only closer cell is water: a bear goes in
        Assert.Equal(N.Water, B(3, 1).floor.blockTypeName);
        Assert.Equal(N.Wolf, At(1, 0));               // a wolf will not
        Assert.True(At(1, 4) == N.Cat || At(3, 4) == N.Cat);      // a cat steps further away
        Assert.Equal(N.Cat, At(4, 4));                // one already as far as can be stays put
    }

    [Fact]
    public void StealthMakesAHunterRoam()
    {
        // The bear's only closer cell is walled, so seeking it would stay put.
        PlayRows("   b ", "   W ", "   7 ", "     ", "     ");
        Run("key Right 5", "call csPanelManager.HidePrompt");
        Assert.Equal(N.Bear, At(0, 2));
        Turns(1);
        Assert.Contains(Find(N.Bear), new[] { (0, 1), (0, 3), (4, 2) });
    }

    [Fact]
    public void SpidersJumpLikeKnightsAndHatchlingsDiagonallyOnlyWhenSheMoves()
    {
        PlayRows("     ", "P    ", "     ", "    p", "     ");
        Turns(1);
        Assert.Equal(N.Spider, At(1, 0));             // the timer does not move them
        Assert.Equal(N.Hatchling, At(3, 4));
        Run("key Left 5", "wait 3");                  // the board rolls right: P at (1,1), p at (3,0)
        var p = Find(N.Spider); var s = Step((1, 1), p);
        Assert.Equal(2, System.Math.Abs(s.r * s.c));  // a knight's jump...
        Assert.True(Dist(p) <= 2);                    // ...not further from her
        var h = Find(N.Hatchling); var d = Step((3, 0), h);
        Assert.True(System.Math.Abs(d.r) == 1 && System.Math.Abs(d.c) == 1);
        Assert.True(Dist(h) < 3);                     // a diagonal hop strictly closer
    }

    [Fact]
    public void BullChargesPushesAndTurnsRightOneCellATurn()
    {
        PlayRows("     ", "     ", "     ", "X    ", "BD   ");
        Turns(1);
        Assert.Equal(N.Bull, At(4, 0));               // metal ahead: it turns right instead
        Turns(1);
        Assert.Equal(N.Bull, At(4, 1));               // pushes the crate along and turns again
        Assert.Equal(N.Wood, At(4, 2));
        Turns(1);
        Assert.Equal(N.Bull, At(0, 1));               // now charging down, round the edge
    }

    [Fact]
    public void ConfinedBearsDieButWolvesDoNot()
    {
        // The second bear has walls on three sides and gold, which it will not walk onto, on the fourth.
        PlayRows("bWlWW", "W W  ", "   D ", " g   ", "WbW  ");
        Give(N.Push);
        Run("key Z+Right 5", "wait 2");               // any push makes the board look for confined bears
        Assert.Equal("WlWWb", Board()[0]);
        Turns(1);
        Assert.Equal("Trapped", B(0, 4).item.status);
        Run("wait 20");
        Assert.Equal("WlWW ", Board()[0]);
        Assert.Contains("AnimalDie", output);
        Assert.Equal("bW  W", Board()[4]);
    }

    [Fact]
    public void CatsLeaveTreesOnlyWhenEveryMonsterIsDead()
    {
        // Both bears walk into traps, one a turn later; the tree is walled on all four sides.
        PlayRows("   W ", "  WTW", "   Wt", "  tt ", "  bwb");
        Turns(1);
        Assert.Equal("KillBear", B(3, 2).item.status);
        Assert.Equal((-1, -1), Find(N.Cat));
        Turns(1);
        Assert.Equal(N.Cat, At(0, 4));                // out through a corner
        Assert.False(B(1, 3).item.containsCat);
    }

    // ---- fire, ice, sand, floors ---------------------------------------------------------------

    [Fact]
    public void FireSpreadsThroughWoodAshRelightsAndALoneFireBurnsOut()
    {
        PlayRows("fDD  ", "     ", "     ", "    f", "     ");
        Turns(2);
        Assert.Equal("fff  ", Board()[0]);            // one crate a turn
        Run("wait 85");                               // the first fires are ash, the next turn not yet come
        Assert.Equal(N.Fire_Ash, At(0, 0));
        Assert.Equal(N.Fire_Ash, At(3, 4));
        Turns(1);
        Assert.Equal(N.Fire, At(0, 0));               // lit again by the fire beside it
        Assert.Equal(N.Fire_Ash, At(3, 4));
        Run("wait 200");
        Assert.Equal(N.Space, At(3, 4));              // nothing left to burn: gone
        Assert.Contains('f', Board()[0]);             // the row keeps burning
    }

    [Fact]
    public void IceCubesMeltOnlyWhenExposed()
    {
        PlayRows("IW  W", "W    ", "     ", "     ", "W  I ");
        Run("wait 160");
        Assert.Equal(1f, B(4, 3).item.height);        // half melted: climbable
        Run("wait 250");
        Assert.Equal(N.Space, At(4, 3));
        Assert.Equal(N.IceCube, At(0, 0));            // walled in on every side: still whole
        Assert.Equal(2f, B(0, 0).item.height);
    }

    [Fact]
    public void SandSinksAndABombArmsWithEachPushThenExplodes()
    {
        PlayRows("     ", "     ", "   no", "     ", "     ");
        Give(N.Push);
        var heights = new List<float>(); var states = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            Run("key Z+Right 5", "wait 12");
            heights.Add(B(2, 3).item.height); states.Add(B(2, 4).item.status);
        }
        Assert.Equal(new[] { 1.5f, 1f, 0.5f }, heights);
        Assert.Equal(new[] { "Tick1", "Tick2", "Tick3" }, states);
        Run("key Z+Right 5", "wait 12");              // the fourth move: sand gone, bomb blows
        Assert.Equal(new[] { "     ", "    C", "C $C.", "    C", "     " }, Board());
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
    }

    [Fact]
    public void CrumblyFloorGivesWayAfterSheStepsOnIt()
    {
        PlayRows("     ", "     ", "   C ", "   C ", "     ");
        Run("key Right 5", "key Right 5");
        Assert.Contains("rocks", output + Run("show"));
        Run("wait 60");
        Assert.Equal('.', Board()[2][1]);             // where she stood is a hole
        Assert.Equal('C', Board()[3][1]);             // the one she never touched holds
    }

    [Fact]
    public void WaterFillsVoidsAndIceFreezesWater()
    {
        PlayRows("~..  ", "     ", "i~   ", "     ", "     ");
        Turns(5);
        Assert.Equal("~~~  ", Board()[0]);
        Assert.Equal("ii$  ", Board()[2]);
    }

    // ---- mines, chests, lasers -----------------------------------------------------------------

    [Fact]
    public void MinesTickWhenSheComesNearThenBlowUpTheirSurroundings()
    {
        PlayRows("       ", "   mD  ", "       ", "       ", "       ", "       ", "       ");
        Run("wait 100");
        Assert.Equal("Default", B(1, 3).item.status);
        Run("key Up 5");
        Assert.Equal("Ticking", B(2, 3).item.status);
        Assert.Contains("beep", output);
        Run("key Down 5", "key Down 5", "wait 90");   // back out of reach before it goes off
        Assert.Equal(new[] { "  C.C D", "   C   ", "       ", "   $   ", "       ", "       ", "   C   " }, Board());
        Assert.Equal("Burning", B(0, 6).item.status); // the crate beside it blown two cells on, alight
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
    }

    [Fact]
    public void ChestsOpenIntoAPowerWhenSheStandsNextToThem()
    {
        PlayRows("     ", "     ", "H    ", "     ", "     ");
        Run("wait 50");
        Assert.Equal('H', Board()[2][0]);
        Run("key Left 5");
        Assert.Contains("pickingLock", output);
        Run("wait 40");
        Assert.Contains("OpeningChest", output);
        Run("wait 30");
        Assert.Equal('Y', Board()[2][1]);
    }

    [Fact]
    public void LasersBounceOffBothMirrorsAndBurnThroughWood()
    {
        PlayRows("W      ", "* r   W", "W      ", "       ", "D R    ", "       ", "       ");
        Run("wait 1");
        Assert.Equal("OOOOOOO\nOHOOOOO\nOOVOOOO\nOOVOOOO\nOHOOOOO\nOOOOOOO\nOOOOOOO", Lasers());
        Assert.Equal("Burning", B(4, 0).item.status);
        Run("wait 160");
        Assert.Contains("smashWood", output);
        Assert.Equal(N.Space, At(4, 0));              // burned away, the beam runs on round the board
        Assert.Equal("OOVOOOO\nOHOHHHO\nOOVOOOO\nOOVOOOO\nHHOHHHH\nOOVOOOO\nOOVOOOO", Lasers());
    }

    // ---- pushing and pulling -------------------------------------------------------------------

    [Fact]
    public void PushChainsStopAtMetalFillWaterWithHalfWallsAndFallIntoHoles()
    {
        PlayRows("  X  ", "  D  ", "~  DW", "   D ", "   . ");
        Give(N.Push);
        string[] start = Board();
        Run("key Z+Up 5", "wait 5");
        Assert.Equal(start, Board());                 // metal behind the crate: nothing moves
        Run("key Z+Right 5", "wait 5");
        Assert.Equal(new[] { " X   ", " D   ", "  $Dw", "  D  ", "  .  " }, Board());
        Run("key Z+Down 5", "wait 5");
        Assert.Equal(new[] { " D   ", "   Dw", "  $  ", "  .  ", " X   " }, Board());
    }

    [Fact]
    public void PushingAFullLineCarriesTheRowRoundWithHer()
    {
        PlayRows("X    ", "     ", "DD DD", "     ", "     ");
        Give(N.Push);
        Run("key Z+Right 5", "wait 5");
        Assert.Equal(new[] { "    X", "     ", "DD$DD", "     ", "     " }, Board());
    }

    [Fact]
    public void PullingDragsTheBlockAfterHerUntilSheLetsGo()
    {
        PlayRows("X    ", "  D  ", "     ", "     ", "     ");
        Give(N.Pull);
        Run("hold X", "key Up 5", "wait 40", "key Down 5", "wait 5");
        Assert.Equal(new[] { "     ", "  D  ", "  $  ", "     ", "X    " }, Board());
        Run("release X", "key Down 5", "wait 5");
        Assert.Equal(new[] { "  D  ", "     ", "  $  ", "X    ", "     " }, Board());
    }
}
