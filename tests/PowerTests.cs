// Powers: picking them up, using the current pair with Z/X, cycling pairs with Q/A, the
// passives, and the trap and wall counts on the side panel; then each pair's and passive's rule.
using System.Linq;
using Xunit;

public class PowerTests : GameTest
{
    /// <summary>Closes every prompt, a queued one included (it opens a second after the first).</summary>
    void Ok()
    {
        while (csPanelManager.panelState == csPanelManager.PanelStates.Prompts)
            Run("call csPanelManager.HidePrompt", "wait 31");
    }

    /// <summary>One step with a power key held (Z for the pair's A power, X for B).</summary>
    void Use(string key, string dir) { Run("hold " + key, "key " + dir + " 5", "release " + key, "wait 5"); }

    void Step(string dir) { Run("key " + dir + " 5", "wait 5"); }

    /// <summary>Key 9 (every power), then A pressed until the given pair is current.</summary>
    void AllPowers(csPowerManager.ActivePowerPairNames pair)
    {
        Run("key 9", "wait 2");
        Ok();
        while (csPowerManager.currentPowerPair.name != pair) Run("key A");
    }

    /// <summary>Whether a side-panel power button is lit (its backing shown).</summary>
    static bool Lit(string power)
    {
        return csPanel_SideGame._.transform.Find("ButtonPower_" + power + "/Backing").gameObject.activeSelf;
    }

    /// <summary>Where the first block showing letter ch is, in rows and columns from the girl.</summary>
    (int, int) Rel(char ch)
    {
        string[] b = Board();
        for (int r = 0; r < b.Length; r++)
            if (b[r].IndexOf(ch) >= 0) return (r - csGirl.r, b[r].IndexOf(ch) - csGirl.c);
        return (99, 99);
    }

    [Fact]
    public void WalkingOntoAPowerGainsItAndZUsesIt()
    {
        PlayRows("       ", "       ", "       ", "    5  ", "    W  ", "       ", "    X  ");
        Step("Right");
        Assert.Contains("Sounds: play SFX/fridge_open", output);
        Assert.Equal(csPanelManager.PanelStates.Prompts, csPanelManager.panelState);
        Assert.Contains("Text_Prompt: Power: Push | Hold down 'Z' and push an object.", output);
        Assert.True(Lit("Push"));
        Assert.False(Lit("Pull"));
        Ok();
        Step("Down");                             // without Z she can't climb the stone
        Assert.Equal((1, 0), Rel('W'));
        Assert.Equal((3, 0), Rel('X'));
        Use("Z", "Down");                         // with Z she pushes it and follows
        Assert.Contains("Sounds: play SFX/grind", output);
        Assert.Equal((1, 0), Rel('W'));
        Assert.Equal((2, 0), Rel('X'));
    }

    [Fact]
    public void QAndACycleOnlyThroughPairsSheHas()
    {
        PlayRows("       ", "       ", "       ", "    15 ", "       ", "       ", "       ");
        Step("Right");
        Ok();
        Assert.True(Lit("Defuse") && Lit("Trap"));     // Defuse brings its Trap with it
        Step("Right");
        Assert.Contains("Power: Push", output);
        Ok();                                           // then the queued two-powers prompt
        Assert.Contains("Use Q & A to switch", output);
        Assert.Equal(csPowerManager.ActivePowerPairNames.PushPull, csPowerManager.currentPowerPair.name);
        Assert.True(csPowerManager.ActivePowerPairSelector.activeSelf);
        Run("key A");                                   // past the empty pairs, round to the first
        Assert.Equal(csPowerManager.ActivePowerPairNames.Defuse, csPowerManager.currentPowerPair.name);
        Run("key A");
        Assert.Equal(csPowerManager.ActivePowerPairNames.PushPull, csPowerManager.currentPowerPair.name);
        Run("key Q");
        Assert.Equal(csPowerManager.ActivePowerPairNames.Defuse, csPowerManager.currentPowerPair.name);

        Run("key 9", "wait 2");
        Assert.Contains("You have ALL powers!", output);
        Ok();
        Assert.All(new[] { "Jump", "Cloner", "Dig", "Wall", "Shift", "Spiral", "Freezer", "Heater", "Pull",
            "CatFood", "Skates", "Slippers", "Stealth" }, p => Assert.True(Lit(p), p));
        Run("key Q");                                   // from the first pair back round to the last
        Assert.Equal(csPowerManager.ActivePowerPairNames.Thermo, csPowerManager.currentPowerPair.name);
        Run("key A");
        Assert.Equal(csPowerManager.ActivePowerPairNames.Defuse, csPowerManager.currentPowerPair.name);
    }

    [Fact]
    public void DefusedTrapIsCollectedAndSetWhereSheFacesAndKillsABear()
    {
        PlayRows("       ", "       ", "       ", "       ", "   t   ", "       ", "b      ");
        Run("call csPowerManager.GainPower Defuse");
        Ok();
        Run("key Z", "wait 25");                        // defusing takes 20 frames
        Assert.Contains("Sounds: play SFX/TrapSnap", output);
        Step("Down");                                   // a defused trap is picked up, not sprung
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
        Assert.Contains("Sounds: play SFX/TrapGet", output);
        Assert.Contains("ButtonPower_Trap/Counter: 1", output);
        Assert.Equal((99, 99), Rel('t'));
        Run("hold X", "key Down 5", "release X", "wait 2");     // X and an arrow: she turns, the trap goes down
        Assert.Equal(csStatics.blockTypeNames.Trap, At(csGirl.r + 1, csGirl.c));
        Assert.Contains("ButtonPower_Trap/Counter: 0", output);
        Run("hold X", "key Down 5", "release X", "wait 2");     // none left to set
        Assert.Contains("Sounds: play SFX/thud", output);
        Run("wait 150");                                // the bear seeks her and walks into it
        Assert.Contains("Sounds: play SFX/AnimalDie", output);
        Assert.Equal((99, 99), Rel('b'));
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
    }

    [Fact]
    public void DigLowersTheGroundAndWallRaisesItCountingStones()
    {
        PlayRows("     ", "     ", "     ", "  w  ", "     ");
        AllPowers(csPowerManager.ActivePowerPairNames.Dig);
        Step("Down");
        Run("key Z", "wait 5");                         // half stone dug to ground: one stone
        Assert.Equal(csStatics.blockTypeNames.Space, Under());
        Assert.Contains("ButtonPower_Wall/Counter: 1", output);
        Run("key Z", "wait 10");                        // ground dug to a hole: she steps back off it
        Assert.Equal(csStatics.blockTypeNames.Void, At(csGirl.r + 1, csGirl.c));
        Assert.Equal(csStatics.blockTypeNames.Space, Under());
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
        Assert.Contains("ButtonPower_Wall/Counter: 2", output);
        Run("key X", "wait 5");                         // a stone under her: ground to half stone
        Assert.Equal(csStatics.blockTypeNames.HalfWall, Under());
        Run("key X", "wait 5");                         // half stone to stone
        Assert.Equal(csStatics.blockTypeNames.Wall, Under());
        Assert.Contains("ButtonPower_Wall/Counter: 0", output);
        Run("key X", "wait 5");                         // no stones left
        Assert.Equal(csStatics.blockTypeNames.Wall, Under());
        Assert.Contains("ButtonPower_Wall/Counter: 0", output);
    }

    [Fact]
    public void JumpPassesWallsAndClonerCopiesABlockOntoANeighbour()
    {
        PlayRows("       ", "       ", "   D   ", " WW    ", "   X   ", "       ", "       ");
        AllPowers(csPowerManager.ActivePowerPairNames.JumpCloner);
        Use("Z", "Right");                              // nothing to jump over: refused
        Assert.Contains("Sounds: play SFX/thud", output);
        Assert.Equal((0, -2), Rel('W'));
        Run("hold X", "key Up 5", "key Right 5", "key Down 5", "release X", "wait 2");
        Assert.Equal(csStatics.blockTypeNames.Wood, At(csGirl.r, csGirl.c + 1));   // the crate copied right
        Assert.Equal(csStatics.blockTypeNames.Fixed, At(csGirl.r + 1, csGirl.c));  // never onto metal
        Assert.Equal(csStatics.blockTypeNames.Wood, At(csGirl.r - 1, csGirl.c));   // the source stays
        Assert.Equal(csStatics.blockTypeNames.Space, Under());                      // she stayed put
        Use("Z", "Left");                               // over both stones to the first open block
        Assert.Contains("Sounds: play SFX/arrow", output);
        Assert.Equal((0, 1), Rel('W'));
        Assert.Equal(csStatics.blockTypeNames.Space, Under());
    }

    [Fact]
    public void PushMovesAChainAndPullDragsABlock()
    {
        PlayRows("       ", "       ", "       ", "    Wd.", "    w  ", "    X  ", "       ");
        AllPowers(csPowerManager.ActivePowerPairNames.PushPull);
        Use("Z", "Right");                              // stone and crate move; the crate falls in the hole
        Assert.Equal((0, 1), Rel('W'));
        Assert.Equal((0, 2), Rel('.'));
        Assert.Equal((99, 99), Rel('d'));
        Use("Z", "Down");                               // the half stone is against metal: refused
        Assert.Contains("Sounds: play SFX/thud", output);
        Assert.Equal((1, 0), Rel('w'));
        Assert.Equal((2, 0), Rel('X'));

        Run("hold X", "key Down 5", "wait 30");         // grab the half stone below
        Assert.Equal((1, 0), Rel('w'));
        Step("Up");                                     // walk away: it follows
        Assert.Equal((1, 0), Rel('w'));
        Assert.Equal((3, 0), Rel('X'));
        Step("Down");                                   // toward it: she pushes it along
        Assert.Equal((1, 0), Rel('w'));
        Assert.Equal((2, 0), Rel('X'));
        Step("Up");                                     // and still holds it
        Assert.Equal((1, 0), Rel('w'));
        Assert.Equal((3, 0), Rel('X'));
        Run("release X", "wait 2");
        Step("Left");                                   // let go: it stays behind
        Assert.Equal((1, 1), Rel('w'));
        Assert.Equal((3, 1), Rel('X'));
    }

    [Fact]
    public void ShiftSlidesHerColumnRoundButNotThroughMetal()
    {
        PlayRows("   d   ", "   X   ", "   w   ", "       ", "       ", "   D   ", "       ");
        AllPowers(csPowerManager.ActivePowerPairNames.ShiftSpiral);
        Use("Z", "Up");                                 // loose blocks move up one, round the edge
        Assert.Equal((3, 0), Rel('d'));
        Assert.Equal((-1, 0), Rel('w'));                // the one under the metal stays
        Assert.Equal((1, 0), Rel('D'));
        Assert.Equal((-2, 0), Rel('X'));
        Assert.Equal(csStatics.blockTypeNames.Space, Under());
    }

    [Fact]
    public void SpiralHurlsLooseBlocksAroundHer()
    {
        string[] rows = { "  w  ", "  D  ", "     ", "  X  ", "d    " };
        PlayRows(rows);
        AllPowers(csPowerManager.ActivePowerPairNames.ShiftSpiral);
        Run("key X", "wait 130");                       // 20 pushes, 0.2 s apart
        Assert.Contains("Sounds: play SFX/wind", output);
        string[] b = Board().Select(r => r.Replace('$', ' ')).ToArray();
        Assert.Equal(3, string.Concat(b).Count(ch => "wDd".Contains(ch)));
        Assert.NotEqual(rows, b);
        Assert.Equal(csStatics.blockTypeNames.Fixed, At(3, 2));
        Assert.Equal(-1, csPowerManager.GetActivePowerFromName(csPowerManager.ActivePowerNames.Spiral).timer);  // ready again
    }

    [Fact]
    public void FreezerAndHeaterStepTheTemperature()
    {
        PlayRows("~~~~~", "f    ", "     ", "  I  ", "     ");
        AllPowers(csPowerManager.ActivePowerPairNames.Thermo);
        Run("key Z", "wait 5");                         // cold: water to ice, fire to ash
        Assert.Equal("iiiii", Board()[0]);
        Assert.Equal(csStatics.blockTypeNames.Fire_Ash, At(1, 0));
        Run("key X", "wait 5");                         // back to normal: the ice stays
        Assert.Equal("iiiii", Board()[0]);
        Run("key X", "wait 5");                         // hot: ice to water, ice block gone, she burns
        Assert.Equal("~~~~~", Board()[0]);
        Assert.Equal(csStatics.blockTypeNames.Space, At(3, 2));
        Assert.True(csGirl.goItemFire.activeSelf);
        Run("key Z", "wait 5");                         // normal again puts her out
        Assert.False(csGirl.goItemFire.activeSelf);
        Run("wait 210");
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
    }

    [Fact]
    public void FreezerStopsAnimals()
    {
        PlayRows("       ", "       ", "       ", "       ", "       ", "       ", "   G   ");
        AllPowers(csPowerManager.ActivePowerPairNames.Thermo);
        Run("key Z", "wait 150");
        Assert.Equal((3, 0), Rel('G'));
    }

    [Fact]
    public void SlippersSpringNothingUntilWet()
    {
        PlayRows("       ", "       ", "      m", "    stC", "      ~", "       ", "       ");
        Step("Right");
        Ok();
        Step("Right");                                  // onto an armed trap
        Assert.Contains("Sounds: play SFX/walk", output);
        Step("Right");                                  // onto crumbly floor, beside a mine
        Assert.DoesNotContain("beepMini", output);
        Run("wait 70");
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
        Assert.Equal(csStatics.blockTypeNames.Space_Crumbly, Under());
        Step("Down");                                   // water soaks them
        Assert.Contains("Your slippers are all soggy now.", output);
        Assert.False(Lit("Slippers"));
    }

    [Fact]
    public void StealthPassesLasersUntilWet()
    {
        PlayRows("       ", "       ", "       ", "    7  ", "      *", "    ~  ", "       ");
        Step("Right");
        Ok();
        Step("Down");                                   // into the beam
        Run("wait 5");
        Assert.Equal(csPanelManager.PanelStates.Playing, csPanelManager.panelState);
        Step("Down");
        Assert.Contains("Invisibility and Water do not mix.", output);
        Ok();
        Assert.False(Lit("Stealth"));
        Step("Up");                                     // the beam again, seen this time
        Run("wait 35");
        Assert.Equal(csPanelManager.PanelStates.LoseLevel, csPanelManager.panelState);
        Assert.Contains("DeathHeading: You Died", output);
    }

    [Fact]
    public void SkatesSteerOffIce()
    {
        PlayRows("   i X ", "   i X ", "   i X ", "     X ", "   9XX ", "   i X ", "   i X ");
        Step("Down");
        Ok();
        Step("Up");
        Run("key Up 1");                                // onto the ice: she slides up
        for (int i = 0; i < 10 && (csGirl._isMoving || Under() != csStatics.blockTypeNames.Ice); i++) Run("wait 1");
        Run("key Right 1", "wait 10");                  // Right between two ice blocks
        Assert.Equal(csStatics.blockTypeNames.Space, Under());
        Assert.Equal(csStatics.blockTypeNames.Ice, At(csGirl.r, csGirl.c - 1));
        Assert.Equal(csStatics.blockTypeNames.Fixed, At(csGirl.r, csGirl.c + 1));
    }

    [Fact]
    public void CatFoodBringsACatToHer()
    {
        PlayRows("       ", "       ", "       ", "    0  ", "       ", "       ", "   G   ");
        Step("Right");
        Ok();
        Run("wait 150");
        Assert.Contains("Cats: 1/1", output);
    }
}
