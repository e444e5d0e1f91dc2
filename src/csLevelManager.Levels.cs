/*
 * Builds, on its first call, one static list of puzzle level definitions. Each entry has a title,
 * difficulty, status, hint texts and a grid written as rows of single-character cells. After every
 * entry is added, one pass over the finished list does three things for each level: it makes an id
 * from the title, marks the level completed when a saved "Completed_" flag for that id equals 1,
 * and counts cat and gold targets from the grid characters. The list lives in a static field of
 * this partial class, so later calls return at once and keep the same objects. The order of the
 * Add calls fixes the order of the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class csLevelManager : MonoBehaviour
{
    /// <summary>
    /// Takes no input and returns nothing. Its whole result is the filled levelData field plus the
    /// fields derived on each entry. Code that reads id, completed, catTarget or goldTarget needs
    /// this to have run first, because those are only set in the final ForEach pass.
    /// </summary>
    public static void LoadLevelData()
    {
        // A non-null list means an earlier call already ran, so this returns without reading saved
        // progress again. A "Completed_" flag written after the first call is therefore not picked
        // up by calling this again. If levelData is set back to null, the next call rebuilds every
        // entry from scratch.
        if (levelData != null) return;

        // The field is assigned before any entry is added, so it is already non-null while the
        // adds run. The derived fields on each entry stay at their defaults until the ForEach at
        // the end.
        levelData = new List<csLevelData>();

        // First entry, 12 rows deep. The final pass finds one 'S' and one 'G' in its rows, so
        // catTarget becomes 2 and goldTarget 0. Its id is "WrapArtist", and its saved progress is
        // read from the key "Completed_WrapArtist".
        levelData.Add(new csLevelData
        {
            title = "Wrap Artist",
            difficulty = 1,
            status = 1,
            hints = new List<string> { "Get BOTH cats to clear the level. Use arrow keys to run around. Notice how the world wraps.", "Some levels will have basic hints first, then more explicit advice. Try not to press the 'hint' button unless you are really stuck. Though I don't judge." },
            blocks = new List<string>
                                        {
                                         "      W     ",           //12
                                         "  DS  W     ",          //11
                                         "  DD  W     ",          //10
                                         "  WWWWW  DDD",          // 9
                                         "  W  DD     ",          // 8             
                                         "  W         ",          // 7
                                         "  W         ",          // 6
                                         "  W         ",          // 5
                                         "WWW D WWWWWW",          // 4
                                         "    D W     ",          // 3       
                                         "      W  G  ",       //2              
                                         "      W     ",       //1
                                        }

        });

        // Ten rows. Three rows each hold one uppercase 'G' and there is no 'S' or 'T', so
        // catTarget comes out as 3. No lowercase 'g' appears, so goldTarget is 0. The id drops the
        // space and becomes "NotEverest".
        levelData.Add(new csLevelData
        {
            title = "Not Everest",
            difficulty = 1,
            status = 1,
            hints = new List<string> { "You can climb on half blocks and then run along walls. Handy." },
            blocks = new List<string>
                                        {
"  WGwW wWw",
"  WWWWWWWw",
"  ........",
"WWW   .WWW",
" GW   wWw ",
"  W   wWw ",
"WWW   .WWW",
"  ........",
"  WWWWWWWw",
" GW wW wWw",
                                        }
        });


        // Ten rows. The final pass counts one 'G' near the middle and one 'S' in the last row,
        // giving catTarget 2 and goldTarget 0. The id is "TheCrateEscape".
        levelData.Add(new csLevelData
        {
            title = "The Crate Escape",
            difficulty = 1,
            status = 1,
            hints = new List<string> { "Push crates out of your way. You can push many at once." },
            blocks = new List<string>
                                        {
                                         "X XXXXXD  ",
                                         "X X   X   ",
                                         "  D   XD  ",
                                         "XXXDD XXXX",
                                         "  XXDXXDD ",
                                         "  X   X   ",
                                         " GX 5 X  D",
                                         "D X   XD D",
                                         "XXXXXXX DX",
                                         "X       DS",
                                        }
        });

        // Ten rows. Only the 'S' at the start of the first row counts toward cats, so catTarget is
        // 1. The many lowercase 'i' cells add nothing to either target.
        levelData.Add(new csLevelData
        {
            title = "Iced Ink",
            difficulty = 1,
            status = 1,
            hints = new List<string> { "You can't change direction on Ice. To avoid just sliding past gaps, work out where you have to start." },
            blocks = new List<string>
                                        {
"SW N  WWWW",
"WW W  W  W",
" iii  W i ",
"  ii  Wii ",
"WW WWWW  W",
"W  W   ii ",
"WiiW      ",
"WiiWWWWWWW",
"iiiiiii ii",
"iWWWWWWiii",
                                        }
        });


        // Ten rows. One uppercase 'G' gives catTarget 1. The lowercase 't' cells are not counted,
        // because the Replace calls in the final pass are case-sensitive. goldTarget stays 0.
        levelData.Add(new csLevelData
        {
            title = "Nice To Be Popular",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "Bears are stupid. They follow you, but don't look what they are stepping in.",
                                      "Wait for bear 1 to hit the trap. Then go and stand by some traps to get bear 2."
            },
            blocks = new List<string>
                                        {
".  .......",
"     G   b",
"    t     ",
"..........",
" t .N ....",
"  t   t  b",
"   .  ....",
" .........",
" t       t",
"t   b t   ",
                                        }
        });

        // Ten rows. A single 'G' in the ninth row gives catTarget 1. The lowercase 'd' cells count
        // toward neither target. The id becomes "WrappingRooms".
        levelData.Add(new csLevelData
        {
            title = "Wrapping Rooms",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "You have to regain your powers with each level. But don't worry, you can climb crates to get the push bonus.",
                                      "With the push Power you can move crates out the way. Notice there are two entrances to the Cat's room.",
                                      "Pushing blocks into the side of the cat room doesn't help. But pushing one up from below will."},
            blocks = new List<string>
                                        {
"DDD X 5 D ",
"X  dX   X ",
"XXDXX.D.X ",
"X   X d X ",
"X   X   X ",
"    X  N  ",
"X   X   X ",
"XXXXXXDXX ",
"X G X   X ",
"X   X   XD",

                                        }
        });

        // Ten rows. Four uppercase 'G' cells spread over four rows give catTarget 4, and there is
        // no gold.
        levelData.Add(new csLevelData
        {
            title = "Spiral Chase",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "Be quick, avoid the bear. Cats flee from you in a very predictable manner."},
            blocks = new List<string>
                                        {
"WWWWG    W",
"  GWWWWWbW",
" W W    GW",
" W W WWWWW",
" W W    W ",
"GW    W W ",
"WWWWW W W ",
"W     W W ",
"W WWWWW   ",
"W    NWWWW",

                                        }
        });

        // Thirteen rows, a deeper grid than most entries so far. One 'G' at the end of the first
        // row gives catTarget 1. No lowercase 'g' appears, so goldTarget is 0.
        levelData.Add(new csLevelData
        {
            title = "Simple Shift",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "Free the cat by shifting rows and columns of stone blocks out of the way. The metal blocks won't budge."},
            blocks = new List<string>
                                        {
"WWWW  WWWWX G",
"WW   t WWWWW ",
"XW       WWXW",
"W   W      WW",
"        W   X",
" W           ",
"t    8    W  ",
"  W          ",
"W         N  ",
"WXW   W      ",
"WWWW        W",
"WXWWW    WXWW",
"WWWWX WWWWWWW",

                                        }
        });

        // Thirteen rows. The third row holds both an 'S' and a 'G', so catTarget is 2. The 'C'
        // cells and the '*' cells count toward neither target.
        levelData.Add(new csLevelData
        {
            title = "Simple Stealth",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "Run along the crumbly path to pick up the stealth. Then you can travel through the lasers.",
                                       "Try tapping the arrow keys when walking on the crumbly, so you don't overstep."},
            blocks = new List<string>
                                        {
"   .......   ",
"  WWWWWWWWW  ",
"  W  S G  W  ",
"  WW     WW  ",
"  W*     *W  ",
"  WWWW WWWW  ",
"             ",
"   .......   ",
" N CCCCCC.   ",
"   .....C.   ",
"   .CCCCC.   ",
"   .C.....   ",
"   .CCC7wW   ",


                                        }
        });

        // Ten rows. Two 'G' cells in the first row and one in the last row make catTarget 3. The
        // id keeps its hyphen and becomes "Invisi-Bear", because only spaces and commas are
        // stripped.
        levelData.Add(new csLevelData
        {
            title = "Invisi-Bear",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "When you pick up the stealth then the bears can not see you, and just run around aimlessly."},
            blocks = new List<string>
                                        {
"G    7   G",
"     w  b ",
" b  wNw   ",
"   wW Ww  ",
"    w w  b",
"b    w    ",
"          ",
"        b ",
"  b  b    ",
"G         ",

                                        }
        });

        // Eight rows, one of the smaller grids. One 'S' near the bottom gives catTarget 1 and
        // goldTarget 0. The id is "StickShift".
        levelData.Add(new csLevelData
        {
            title = "Stick Shift",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "The half step was useful to climb up into the room containing the shift Power. It would be nice if you could move it next to the other room as well.",
            "After getting the Power, stand to the side of the halfstep and slide it across to the second room."},
            blocks = new List<string>
                                        {
"XXX XXX ",
"XwX  N  ",
"X8X     ",
"XXX     ",
" w      ",
"    XXX ",
"    XSX ",
"    X X ",

                                        }
        });

        // Eight rows. One 'G' in the seventh row gives catTarget 1. The digit '0' cell is not
        // among the counted characters. The id becomes "WhyCatsLoveYou".
        levelData.Add(new csLevelData
        {
            title = "Why Cats Love You",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "You can't go into the room because of the force arrow in the doorway. But if you can find the catfood Power, the cat will leave willingly."},
            blocks = new List<string>
                                        {
"WWWW   W",
"   N    ",
"WWWW   W",
"  0>   >",
"WWWW   W",
"   W   W",
" G >   W",
"   W   W",

                                        }
        });

        // Ten rows. Four uppercase 'G' cells give catTarget 4. The lowercase 't' cells near them
        // do not count.
        levelData.Add(new csLevelData
        {
            title = "Simple Dig",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "Dig holes (Z), and then place blocks (X). Climb on the blocks to escape each cell. And avoid the bear-traps."},
            blocks = new List<string>
                                        {
"XXX  G XXX",
" tX d  XtG",
"ttX  DDXtt",
"XXXXXXXXXX",
".  DX    X",
".G  X  2 X",
"....X    X",
"XXXXXXXXXX",
"  X   NX G",
" tX    X  ",

                                        }
        });

        // Ten rows, with difficulty raised to 3. One 'S' inside the block of 'X' cells gives
        // catTarget 1, and there is no gold. The id is "SecretIcePath".
        levelData.Add(new csLevelData
        {
            title = "Secret Ice Path",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Don't just skate past the cat, work out a path first. You might have to bounce off the two blocks of stone to be properly lined up.",
                                       "Start to the right of the single block, then go up and across."},
            blocks = new List<string>
                                        {
" WW   WW  ",
" WiiiiiW  ",
" iii iii  ",
" iiiiXSX  ",
" iiiiXXX  ",
" ii iiiii ",
"N iiiiiii ",
"  iii ii  ",
" W iii    ",
"          ",
                                        }
        });

        // Eleven rows. The only counted cells are two uppercase 'T', one in each horizontal wall
        // row, so catTarget is 2. This shows that 'T' adds to the cat count just as 'G' and 'S'
        // do.
        levelData.Add(new csLevelData
        {
            title = "Lure the Bear",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Bears follow you. Cats only leave the trees when the bear dies. Try to lure the bear into the trap.",
            "To lure the bear to the left, stand on the left of the cage (remember that the world wraps)."},
            blocks = new List<string>
                                        {
"   N       ",
"           ",
"WWWWW T WWW",
"   bW   Wb ",
"xx  W   Wxx",
"tt  W   W  ",
"xx  W   W  ",
"    W   W  ",
"WWWWW T WWW",
"           ",
"           ",


                                        }
        });

        // Fourteen rows. Uppercase 'G' appears nine times (two in the third row and three in the
        // twelfth row), while 'S' and 'T' never appear. That gives catTarget 9 and goldTarget 0.
        levelData.Add(new csLevelData
        {
            title = "Insert Cat Pun Here",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Hold Z to shift rows and columns around. You can shift distant cats towards you. You can't shift if there is a block behind you, because it would hit you."},
            blocks = new List<string>
                                        {
" W WDDDWWD WWW",
" W DXWWNDDDW W",
"  D GW    GDW ",
"  DWt  D W  W ",
" WDWW D G  WD ",
" W WWDWW  WG  ",
" W DDWW WXWtD ",
"  D  DD  W WW ",
"G D W W DD WW ",
"WWD   W  WDWD ",
"W  D   W 8D D ",
" WG tDG WWWD G",
" WWX  D DDD  W",
" WWWWWWD WGW  ",


                                        }
        });

        // Ten rows. Three 'S' cells, each in its own row, give catTarget 3. The id becomes
        // "NiftyShifty".
        levelData.Add(new csLevelData
        {
            title = "Nifty Shifty",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "If you climb into a cat cage too soon you get stuck, you'll have to restart. Instead, get the shift Power, and then just smash the place up."},
            blocks = new List<string>
                                        {
"    XXW   ",
"      WXX ",
" N    WSX ",
" WWWW WWW ",
" W8 W   W ",
" W  W   w ",
" WWWW     ",
" XSW      ",
" XXWWWW   ",
"    XSW   ",

                                        }
        });

        // Fifteen rows. There is no uppercase G, S or T, so catTarget is 0. Lowercase 'g' appears
        // six times (two each in rows two, thirteen and fourteen), so goldTarget is 6.
        levelData.Add(new csLevelData
        {
            title = "Push Plain",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Push the stone blocks down the holes to move around. Try not to push the money off the edge. Instead, "
            + "approach from the next row or column along, to avoid moving it."},
            blocks = new List<string>
                                        {
"WWWWWWWW.WWWWWW",
"WWgWWWW..WWWWgW",
"WWWW..W..WWWWWW",
"WWW..WWWWWW..WW",
".WW.WWWWWWWW.WW",
"..WWWWWWWWWW..W",
"W.WWWWW WWWWW.W",
"W.WWWN  5WWWWWW",
"WWWWWWW WWW.WWW",
"WWW.WWWWWWW..WW",
"W...WWWWWWWW..W",
"W.WWWW..WWWWW.W",
"WWWgWW..WWWWWgW",
"WWWgWW..WWWWWgW",
"WWWWWWWWWWWWWWW",

                                        }
        });

        // Twelve rows. One 'S' in the tenth row gives catTarget 1. The uppercase 'F' and 'I' cells
        // are not counted, and neither are lowercase 'f' cells. The id is "IslandsonFire".
        levelData.Add(new csLevelData
        {
            title = "Islands on Fire",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "The ice is too tall to climb. Fortunately, ice melts.",
            "Push the stone to reveal the ice, which melts. When it is half melted you can climb on it. Then avoid the fire and climb in to get the cat."},
            blocks = new List<string>
                                        {
"  .    .    ",
"X..    .....",
"IX        NX",
"W           ",
"            ",
".        ...",
"..     ...  ",
" ..  ...  > ",
"  .  . f xX ",
"  . b..ffXSX",
"  .  5.FF X ",
"  .   ..    ",


                                        }
        });

        // Thirteen rows. Uppercase 'G' appears seven times across seven different rows, giving
        // catTarget 7 and goldTarget 0.
        levelData.Add(new csLevelData
        {
            title = "Run Like a Mad Woman",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Use the islands as safety. Wait for bears to cluster near, and cats to cluster far, then charge out and hoover up cats. The push might help."},
            blocks = new List<string>
                                        {
"     G       ",
"wwW     w  G ",
"wW b        w",
"W G   N b   w",
"             ",
"     ww      ",
" b Wwwww   Gb",
"    WWWww    ",
"G            ",
" b  WW    b  ",
"   Www       ",
"   Ww   G Ww5",
"  G b     Www",


                                        }
        });

        // Thirteen rows. 'S' appears six times, three of them in the sixth row alone, so catTarget
        // is 6. The lowercase 'b' and 't' cells count toward nothing.
        levelData.Add(new csLevelData
        {
            title = "Alluring",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Bears follow you. Work out where to stand so they travel up, across, and down into the array of traps.",
            "Stand above the bear cage, then to the left of the bear cage."},
            blocks = new List<string>
                                        {
"X     X     X",
"X     Xtt   X",
"X     XttXbbX",
"XS    XttXbbX",
"XXXXXXX  XbbX",
"XS       XSSX",
"X   N    XXXX",
"             ",
"XXXXXX       ",
"  SX         ",
"X  X  XXXXXXX",
"X  X  XS    X",
"X    XX     X",

                                        }
        });

        // Thirteen rows. One 'S' between lowercase 't' cells in the second row gives catTarget 1.
        // The '~', '<', '^' and 'C' cells add to neither target.
        levelData.Add(new csLevelData
        {
            title = "Impenetrable Room",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "Travelling up is quite tricky isn't it. But if you go down, then the arrows push you into the water. Well, nearly all of the arrows will... ",
            "After finding the left arrow that gets you past the river, you can climb up the short walls."},
            blocks = new List<string>
                                        {
"XXXXWXXXWXXXX",
"...XWtStWX...",
"ii.XWtttWX.ii",
"Ni.XWwtwWX.i ",
" i.xXX XXx.i ",
" i.... ....i ",
" iiiii iiiii ",
"             ",
"         ~~~~",
"~~~~~~  ~~<<~",
"^^^^<~~~~<CC<",
"CCCCC^^^^CCCC",
"wwwwwwwwwwwww",


                                        }
        });

        // Twelve rows. One 'G' and one 'S' in the sixth row, two 'S' in the tenth row and one 'G'
        // in the second row add up to catTarget 5. The uppercase 'B' is not counted.
        levelData.Add(new csLevelData
        {
            title = "Jump Chambers",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "The Jump Power lets you teleport through walls, but make sure you don't end up in a trap, a bear, a bull, or a hole.",
            "Get the cat below first. Then up, right, up."},
            blocks = new List<string>
                                        {
"X~  XbbbX   ",
"X~G X   X   ",
"X~  X   X   ",
"XXXXXXXXXXXX",
"XtttX   X   ",
"XtStX 4 X G ",
"Xt tX   X   ",
"XXXXXXXXXXXX",
"X  .X   X...",
"X  .X S X.S ",
"X N.XB  X. .",
"XXXXXXXXXXXX",

                                        }
        });

        // Only six rows, the smallest grid in the list. The single 'S' in the top-left corner
        // gives catTarget 1. The arrow characters add nothing to either target.
        levelData.Add(new csLevelData
        {
            title = "Micro Arrow",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Try different routes. Remember which ones didn't work, and be systematic.",
            "Right, Up, Up."},
            blocks = new List<string>
                                        {
"S> ^ >",
"vtv < ",
" ^ ^ ^",
"v < >N",
"tv v >",
" tvt^ ",

                                        }
        });

        // Thirteen rows. 'S' appears in six rows, once in each, so catTarget is 6. The lowercase
        // 'm' and 't' cells are not counted.
        levelData.Add(new csLevelData
        {
            title = "Trap Wrap",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "Run around, try and lure bears into traps if you can. Or just be quick.",
            "You can lure bears into the land mine as well... Just avoid the explosion."},
            blocks = new List<string>
                                        {
"     S  XX   ",
"   t     X b ",
"b    b   XS  ",
"  m     8XXXX",
"  XXX     S X",
" SXb  t     X",
"XXX       XXX",
" SX      N   ",
"  X S      t ",
" XXXXX       ",
" t   X  t mX ",
"  b XXXXXXX  ",
"    X   X    ",

                                        }
        });

        // Eleven rows. The only counted cell is one uppercase 'T' in the eighth row, so catTarget
        // is 1. The lowercase 't' cells in the walls do not count.
        levelData.Add(new csLevelData
        {
            title = "Defuse Or Lose",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "Start by luring the bear onto the trap. Z will defuse the next trap, which you can then plant to kill the next bear.",
            "Pick up three more traps, and find a safe spot to jump down and lay traps quick."},
            blocks = new List<string>
                                        {
"W W   .w.  ",
"WtW W W W  ",
"WtwbW W W  ",
"wt. W   W  ",
"..WWWWWWWW ",
".       bW ",
".wwtWWWWWW ",
". .     TW ",
". ...W 1 Wb",
".   .WN  Wb",
".....WWtWW ",

                                        }
        });
        // Fourteen rows. One 'S' in the second row gives catTarget 1. The id is "4Powers", because
        // the leading digit stays and only the space is dropped.
        levelData.Add(new csLevelData
        {
            title = "4 Powers",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Push it, Jump it, Defuse it, Stealth it.",
            "Harder, Better, Stronger, Faster. (Sorry, I just had a Daft Punk moment). Yeah, just basically, go up and down, grab a power then use it to grab the next."},
            blocks = new List<string>
                                        {
"     .....    ",
"     . S .    ",
"     .* *.    ",
"     . 1 .    ",
"     .   .    ",
"     .XXX.    ",
"     . 5 .    ",
"     .   .    ",
"     .WWW.    ",
"     . 4 .    ",
"     .N  .    ",
"     .xxx.    ",
"     .ttt.    ",
"     . 7 .    ",



                                        }
        });

        // Thirteen rows. The one 'S' sits between two 'X' cells in the ninth row, so catTarget is
        // 1. The id becomes "ThreeSolutions".
        levelData.Add(new csLevelData
        {
            title = "Three Solutions",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "Avoid lasers. Either use a half blocks to shield you from lasers. Or shove the lasers up out of the way. Or bring a block down to step over the wall at the bottom."},
            blocks = new List<string>
                                        {
"X           X",
"X           X",
"X           X",
"X           X",
"X           X",
"X   N   8   X",
"X           X",
"XXXXXXXXXXXXX",
"X   wXSXw   X",
"X    XXX    X",
"X     w     X",
"X*          X",
"X*          X",
                                        }
        });

        // Eight rows. 'S' appears four times, in a cross of 'X' cells, so catTarget is 4 and
        // goldTarget 0.
        levelData.Add(new csLevelData
        {
            title = "The Annoying Bear Level",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Uncage the cats by pushing the blocks out the way. Note that if you run too far away from the bear, you'll end up running back into him. That's how wrapping works."},
            blocks = new List<string>
                                        {
"        ",
"      b ",
"        ",
" W      ",
"XSX     ",
"SXSW   W",
"XSX  5  ",
" W  N   ",

                                        }
        });

        // Thirteen rows. One 'S' in the fourth row gives catTarget 1. The digit '2' cell is not
        // counted. The id becomes "DigForVictory".
        levelData.Add(new csLevelData
        {
            title = "Dig For Victory",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Dig and put and climb and dig and put and climb." },
            blocks = new List<string>
                                        {
"......X......",
"...... ......",
"......X......",
"......S......",
".............",
"..... 2 .....",
".....N  .....",
"......X......",
"...... ......",
"......X......",
"...... ......",
"......X......",
"...... ......",
                                        }
        });

        // Twelve rows. One 'S' between 't' cells gives catTarget 1. The many uppercase 'C' cells
        // are not among the counted letters.
        levelData.Add(new csLevelData
        {
            title = "Little Islands",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Head for the ice, then grab the push Power, which you can use to get the jump Power, with which you can jump " +
            "through the metal wall, then defuse the traps to get the cat."},
            blocks = new List<string>
                                        {
"..C... ...C.",
".   . t .   ",
"C   .tSt. 5 ",
". W . t .ttt",
"..C...C...C.",
".   .   .   ",
"CW4WC   C N ",
".   .   .   ",
"..C.......C.",
".   .X  .iii",
".    X1 Ciii",
".   .X  .iii",

                                        }
        });

        // Ten rows. Three 'G' cells in the second row and three in the last row give catTarget 6.
        // The id is "FelixHydrophobic".
        levelData.Add(new csLevelData
        {
            title = "Felix Hydrophobic",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Cats don't like water! You'll lose your cats " +
            "every time you cross, but notice that some of the cats swim across to the other side. Repeat until all cats on one side." },
            blocks = new List<string>
                                        {
"WWWWWWWWWW",
"WN     GGG",
"W         ",
"WWWWW~~   ",
"W    ~~   ",
"W    ~    ",
"W   ~~    ",
"W   ~~WWWW",
"W         ",
"WGGG      ",

                                        }
        });

        // Twelve rows. A single 'G' at the end of the first row gives catTarget 1, even though
        // most of the grid is lowercase 'i'.
        levelData.Add(new csLevelData
        {
            title = "Ice Cross",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "If you can reach the crate, you can climb in for the cat.",
            "Slide around in a spiral manner clock-wise. If your route is blocked, remember that the world wraps."},
            blocks = new List<string>
                                        {
" NXiiiiiiiXG",
"XXXiiiiiiiXX",
"iidiiiiiiiii",
"iii iiii iii",
"iiii ii iiii",
"iiiiiiiiiiii",
"iiii i iiiii",
"iii iii iiii",
"ii iiXii iii",
"iiiiiiiiiiii",
"iiiiiiiiiiii",
"XXXiiiiiiiXX",
                                        }
        });

        // Thirteen rows. One 'S' in the fourth row gives catTarget 1. The id keeps its hyphen and
        // becomes "One-WaySteps".
        levelData.Add(new csLevelData
        {
            title = "One-Way Steps",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Ramps are one-way. Find a path that gets you the Defuse, then the Stealth, then the Jump Power.",
            "You may have to loop round a few times. With the jump you can finally break into the cat's corner."},
            blocks = new List<string>
                                        {
".............",
".............",
".............",
"...SxX Xx Xx ",
"...x..x..X..X",
"...X..X..x..x",
"... xX xXNxX ",
"...X..x..x..X",
"...x..X..X..x",
"...7XxtXx xX1",
"...X..X..x..x",
"...x..x..X..X",
".*. Xx4Xx xX ",
                                        }
        });

        // Nine rows. Each of four rows holds a pair of 'G' cells between 'X' walls, so catTarget
        // is 8.
        levelData.Add(new csLevelData
        {
            title = "Cat Bridge",
            difficulty = 2,
            status = 1,
            hints = new List<string> { "You could just keep collecting and dumping the cats " +
            "until they were all outside the cages, but why not push the stone block into the water. " },
            blocks = new List<string>
                                        {
"   XGGX  ",
"   X~~X  ",
"         ",
"         ",
"   X~~X  ",
"   XGGX  ",
"  NXGGX  ",
"  WXXXX5 ",
"   XGGX  ",
                                        }
        });

        // Thirteen rows. One 'G' in the last row gives catTarget 1. The uppercase 'F' is not
        // counted. The id stays "Flam-Bear".
        levelData.Add(new csLevelData
        {
            title = "Flam-Bear",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Fire will clear out the bears. If you push the wood block in front of the fire gate then fire escapes. " +
            "Then either block it up again with stone, or you can run through fire as long as you find some safe water to put yourself out."},
            blocks = new List<string>
                                        {
"XXXXX.      .",
"X fFX.      .",
"X X X.      .",
"X   X.      .",
"XX XX.      .",
" DW  x  5   x",
"XD  X.      .",
"X   X.      .",
"XbbbX.      .",
"XbbbX.      .",
"XbbbX. N    .",
"X~~~X.      .",
"X G X.      .",
                                        }
        });

        // Eight rows. One 'S' at the start of the sixth row gives catTarget 1. The id becomes
        // "TinyPuller".
        levelData.Add(new csLevelData
        {
            title = "Tiny Puller",
            difficulty = 2,
            status = 1,
            hints = new List<string>{"Get the Pull Power, stand next to stone, hold X, press in direction of stone, " +
            "move, then release X.",
            "You'll want to push this block in the way of the laser.",
            "Use the gap at the top to jiggle it infront of you."},
            blocks = new List<string>
                                        {
"XXXXXXXX",
"XXXX  XX",
"XXXX  XX",
"XXXX XX*",
"XXXW    ",
"SXXXXX6 ",
"XXXXXXXX",
"XXXXXXXX",
                                        }
        });

        // Eleven rows. One 'S' in the first row gives catTarget 1 and goldTarget 0. The id becomes
        // "ReverseParking".
        levelData.Add(new csLevelData
        {
            title = "Reverse Parking",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Pushing and pulling are both useful skills. You can't push around a corner, but you can pull around it.",
                                      "You'll need to use the gaps in the wall to switch places with the block, so that you pull instead of pushing.",
                                      "After getting around the corner you can switch again to push into the water and climb out. Don't pull into the water or you'll get stuck."},
            blocks = new List<string>
                                        {
"XSXxX     ~",
"XXXxX XX XX",
"xxxXX XXXXx",
"  xX   Xxxx",
"  xXXWXXx  ",
"  xxX Xxx  ",
"   xX6Xx   ",
"   xX Xx   ",
"   xX Xxxxx",
"xxxxXNXXXXx",
"XXXxXXXX XX",

                                        }
        });

        // Thirteen rows. Two 'G' cells, one in the sixth row and one in the tenth, give catTarget
        // 2. The title has no spaces or commas, so the id equals the title unchanged.
        levelData.Add(new csLevelData
        {
            title = "PushBlocksIntoWater",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Push double blocks into water, to leave half blocks to climb over walls. ",
            "In room 2, use one block to clear the water, then half a block for a step. In room 3 don't " +
            "waste pushing a block into water unless you have to."},
            blocks = new List<string>
                                        {
"w~w ..      x",
"   .. w~~    ",
"   .. ~      ",
"XX.XXX xN    ",
"  ..w........",
"~~ .G.XXXXX. ",
"~~ . .   ~ X ",
"XW .tX  W~ X ",
"W  . .5  ~ X ",
"X  .G.XXXXX. ",
"....w........",
" x XXX.      ",
" x~ ..      W",
                                        }
        });

        // Eleven rows. Two 'G' cells near the top right give catTarget 2. The exclamation mark
        // stays in the id, which becomes "AllMine!".
        levelData.Add(new csLevelData
        {
            title = "All Mine!",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Mines are triggered by stepping next to them. When they blow they kill anything" +
            " near. Some you should just run past, others you should trigger, then retreat.",
            "Trigger the mines to open the door, then run in and find a safe spot. Then climb the wall and run to the right for safety."},
            blocks = new List<string>
                                        {
"..xXX......",
"mmm  ..  Gx",
"mmm  .. G x",
"...........",
"w   m   . m",
"        .  ",
"  m    N.w ",
" ........ m",
"w.m  X m m ",
" .   Xm xxm",
" .Wm  W  w ",
                                        }
        });

        // Ten rows. One 'G' in the eighth row gives catTarget 1. The '^' cell beside it counts
        // toward nothing.
        levelData.Add(new csLevelData
        {
            title = "Stripey",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "If you can't chase the cat, trying climbing on top of the maze walls."},
            blocks = new List<string>
                                        {
"XXXXXXXXX ",
"X    N    ",
"X XXXXXXXX",
"  X       ",
"XXX XXXXXX",
"    X     ",
"XXXXX^XX.X",
"    wGX wb",
"XXXXXXX X.",
"        X ",
                                        }
        });

        // Twelve rows. Two rows each hold a 'G' on both sides of the '^' column, so catTarget is
        // 4. The id becomes "TheDeadArrows".
        levelData.Add(new csLevelData
        {
            title = "The Dead Arrows",
            difficulty = 2,
            status = 1,
            hints = new List<string>{"Stepping on arrows pushes you down the hole.",
                                     "You may have to scare the cats into the middle then collect them."

            },
            blocks = new List<string>
                                        {
"       ^    ",
"       ^    ",
"      b^    ",
"      G^G   ",
">>>>>>>.>>>>",
"      G^G   ",
"       ^    ",
"       ^    ",
"   N   ^    ",
"       ^    ",
"       ^    ",
"       ^    ",
                                        }
        });

        // Thirteen rows. One 'S' in the seventh row gives catTarget 1. Removing the spaces leaves
        // the slashes, so the id is "Void/Water/Stone".
        levelData.Add(new csLevelData
        {
            title = "Void / Water / Stone",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Water will fill voids.",
            "Dig to fill the space with water. Then place two blocks, then push them into the water to make a ladder. ",
            "Once you are out you will need to push the laser into the void to make it safe. "},
            blocks = new List<string>
                                        {
".............",
".       .....",
". ..... .....",
". ..XXXXXXX..",
". ..X.....X..",
".x..X. 5 .X..",
".S..X. ~ .X..",
".x..X. 2 .X..",
"....X.....X..",
"....XXXXXXX..",
"....... .....",
". *WWWW NW...",
".............",
                                        }
        });

        // Thirteen rows with no uppercase G, S or T, so catTarget is 0. Lowercase 'g' appears 20
        // times, the most gold in the list; for example, the ninth row alone holds four. The id is
        // "Push!Push!ButNotThatHard...".
        levelData.Add(new csLevelData
        {
            title = "Push! Push! But Not That Hard...",
            difficulty = 4,
            status = 1,
            hints = new List<string>{"Don't push cats down holes.",
            "Think about which order you need to do things.",
            "Look for alternative ways to get things."},
            blocks = new List<string>
                                        {
" .      Wg W ",
".gW x    . X ",
" X  . WXWx  *",
"..g.g.g g ...",
"W..gW g .W.WW",
"WXWW ....W.W.",
"W   .  5.WWW.",
".. .x WWg... ",
"g W.gXg ..g W",
"WWWW.  X. ..g",
"  WgWW W   g.",
" WgX*  .N .. ",
"Wg.ggW  ..   ",
                                        }
        });

        // Twelve rows. 'S' appears seven times, three together in the third row, so catTarget is
        // 7. The lowercase 't' cells do not count.
        levelData.Add(new csLevelData
        {
            title = "Resist Temptation",
            difficulty = 3,
            status = 1,
            hints = new List<string>{"Some things might need leaving till the end. ",
                                     "If a route doesn't work, remember it, and do something different next time.",
                                     "Leave the three cats until the end."},
            blocks = new List<string>
                                        {
"  ^ttt^tt ^ ",
"^^^^^^^^^^^^",
"^tx ^SSS^Nt ",
"^^^^^^^^^^^^",
" S^ tt^S  ^t",
"^^^^^^^^^^^^",
"^ttt^ w ^ St",
"^^^^^^^^^^^^",
" t^t  ^ t ^S",
"^^^^^^^^^^^^",
"^ttt^ t ^ d ",
"^^^^^^^^^^^^",
                                        }
        });

        // Eleven rows. The grid is symmetric, with two 'S' cells in each of four rows, so
        // catTarget is 8.
        levelData.Add(new csLevelData
        {
            title = "Dig A Little Deeper",
            difficulty = 3,
            status = 1,
            hints = new List<string>{"Dig and put, to escape each cell.",
            "Whenever you have a choice, look at which routes are available."},
            blocks = new List<string>
                                        {
"X .S....S. ",
".S.X....X.S",
".X.  XX  .X",
".N..X..X.. ",
". X  ..  X ",
".X..X 2X..X",
". X  ..  X ",
". ..X..X.. ",
".X.  XX  .X",
".S.X....X.S",
"X .S....S. ",

                                        }
        });

        // Thirteen rows. One 'S' gives catTarget 1. The '@' cell is not counted. The id becomes
        // "SwimmingwithBears".
        levelData.Add(new csLevelData
        {
            title = "Swimming with Bears",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "The bear is in your way. How can you get around him?",
            "After luring the bear out, sneak back in, then use the Spiral Power to push blocks into the water."},
            blocks = new List<string>
                                        {
"~~~~~~~~~~~~~",
"~~~~~~~~~~~~~",
"~~~~~~~~~~~~~",
"wwwwwwwwww~~~",
"w~~~~~~~~w~S~",
"w~wwwwww~w~ ~",
"w~W@b~~~~ww ~",
"w~wwwwww~w~ ~",
"w~~~~~~~~w~N~",
"wwwwwwwwww~~~",
"~~~~~~~~~~~~~",
"~~~~~~~~~~~~~",
"~~~~~~~~~~~~~",

                                        }
        });

        // Ten rows. Two 'G' cells in the first row and one at the start of the sixth row give
        // catTarget 3. The uppercase 'I' cells are not counted.
        levelData.Add(new csLevelData
        {
            title = "Ice Cube",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "When the ice has melted enough to climb on you can enter the centre.",
            "The mines let you escape the inner room, but then it all gets a bit messy."},
            blocks = new List<string>
                                        {
"G~ WIGIW ~",
"~~ WIIIW ~",
"N mWIIIWm ",
"WWWWIIIWWW",
"IIIIIIIIII",
"GIIII IIII",
"IIIIIIIIII",
"WWWWIIIWWW",
"  mWIIIWm ",
"~~ WIIIW ~",

                                        }
        });


        // Eight rows. One 'S' in the second row gives catTarget 1. The digit '5' and the 'i' cells
        // count toward nothing.
        levelData.Add(new csLevelData
        {
            title = "Sneaky Ice",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Avoid traps and holes obviously. Then try and find a route to the cat row.",
            "When you push blocks you can take one step at a time on ice. Handy.",
            "Push the first block into the hole, then find a route to the second block."},
            blocks = new List<string>
                                        {
"iiXiWiii",
"iXSXiiii",
"iiitiiii",
"tiiiiiii",
"5iX.iiWi",
"iiiiiiii",
"iiiiiiii",
"iiiiiiii",
                                        }
        });


        // Ten rows with no uppercase G, S or T, so catTarget is 0. Lowercase 'g' appears eight
        // times, so goldTarget is 8.
        levelData.Add(new csLevelData
        {
            title = "Rubbishly Installed Floor",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Be quick!",
            "Avoid getting caught in a dead end."},
            blocks = new List<string>
                                        {
"CgXgCCXCCg",
"XCXCXCXCXC",
"CgCCX~CgXg",
"XXXCXCXXXC",
"CgXCXCCCCC",
"XCXCXCXXXX",
"C~CCCCCCCC",
"XXXXXCXCXC",
"CCCCCCXCXg",
"XCXXXCXCXX",                                   
                                        }
        });


        // Fourteen rows. No uppercase G, S or T appears, so catTarget is 0. The two adjacent 'g'
        // cells in the eleventh row give goldTarget 2.
        levelData.Add(new csLevelData
        {
            title = "Put Yourself Out",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You can put yourself out by jumping in the water.",
                                      "Grabbing the Powers is a good place to start. Note the force arrow means you have to go one way.",
                                      "You can shut off the fire oscillators by pushing blocks in them. You might want to wait till it clears the traps first though.",
                                      "You lose your stealth in water so you might want to use blocks to build a bridge, or use them to block the laser."},
            blocks = new List<string>
                                        {
" XXXXX  XXXXX ",
"   W X~~X W   ",
"   W  ~~  W   ",
" ...  ~~ N... ",
" .5. W  W .7. ",
" .x.xx  xx.x. ",
" X < x  x > X ",
" XtX      XfX ",
" XtX .... XFX ",
" XtX .  . X X ",
" XtX .gg. X X ",
" X   . t.   X ",
" XXXXXt XXXXX ",
" X*        5X ",
                                        }
        });

        // Nine rows. One 'S' in the first row gives catTarget 1. The apostrophe is not stripped,
        // so the id is "Something'sBlockingMyBears".
        levelData.Add(new csLevelData
        {
            title = "Something's Blocking My Bears",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "You need to make some room in the bear cage.",
            "You can use your shift on things far away.",
            "Shift the blocks down the hole. Lure the bears into traps."},
            blocks = new List<string>
                                        {
"   X  xSX",
"   XXXXXX",
"         ",
"    8  N ",
"         ",
"   XXXXXX",
"  xttttXX",
"   XWWW.X",
"   XbbbXX",
                                        }
        });


        // Thirteen rows. Two uppercase 'T' cells in the fifth row are the only counted cells, so
        // catTarget is 2.
        levelData.Add(new csLevelData
        {
            title = "Trap Shop",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Get locked and loaded then go kill some bear.",
            "Collect all traps then run around spreading them. You might need to take a few runs.",
            "Plant behind you as you run. Remember the bears are predictable."},
            blocks = new List<string>
                                        {
"             ",
"   bbbbbbbb  ",
"   bbbbbbbb  ",
"             ",
"   T  N   T  ",
"             ",
"             ",
"   WWWWwWWW  ",
"   Wttt1ttW  ",
"   WttttttW  ",
"   WttttttW  ",
"   WWWWWWWW  ",
"             ",
                                        }
        });


        // Ten rows. One 'S' in the third row gives catTarget 1. The id becomes "StockerBlocker".
        levelData.Add(new csLevelData
        {
            title = "Stocker Blocker",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "What is stopping you getting the cat? How can you block it?",
            "Shoving six blocks down the shute should help."},
            blocks = new List<string>
                                        {
" W  X  X X",
"W .WX  X X",
"    X* S X",
"XXXXXXXXXX",
"..........",
"    5     ",
"       N  ",
" .  XX X X",
"  W X* X X",
" W.WX  X X",
                                        }
        });


        // Ten rows. One 'S' at the end of the eighth row gives catTarget 1. The lowercase 'm'
        // cells count toward nothing.
        levelData.Add(new csLevelData
        {
            title = "Friend Mine",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Mines push things out the way.",
            "Be selective about which ones you trigger."},
            blocks = new List<string>
                                        {
"......   .",
"......   .",
"......  m.",
"......  m.",
"......N m.",
".....    .",
"..........",
"....... tS",
".......  .",
".......  .",
                                        }
        });

        // Ten rows. Two 'S' cells side by side in the first row give catTarget 2. The id becomes
        // "TooMiney".
        levelData.Add(new csLevelData
        {
            title = "Too Miney",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Gets a bit chaotic, but it can be done. Try different paths.",
            "You'll want to push a mine in line with the door to the cat room. Then you can blow it open.",
            "Trigger the first mine to your right, which pushes the mine below downwards to make another pair. Keep triggering " +
            "one of a pair, to push a mine down, left and up. It will eventually rest beneath the cat doorway."},
            blocks = new List<string>
                                        {
"  Wb XSSWN",
"   XXXXX  ",
"m         ",
"          ",
" m        ",
"       m  ",
"       m  ",
" m        ",
"   m  m   ",
"   XXXXX  ",
                                        }
        });

        // Twelve rows. One 'S' in the first row gives catTarget 1. The hyphens stay, so the id is
        // "Panda-Mine-Yum".
        levelData.Add(new csLevelData
        {
            title = "Panda-Mine-Yum",
            difficulty = 5,
            status = 1,
            hints = new List<string>{ "Whenever you get a choice of two mines to set off, think which would be more useful. If you get stuck, remember what you did, and don't do it again.",
            "Mines that you set off early can push blocks in the later rooms. The blast effect can reach across short distances.",
            "Just because you can set off a mine safely doesn't mean that you have to. This could break, or help puzzles in later rooms.",
            "Trigger just the door mine in room one. In room two use mines to push the half step up and across to get the Defuse Power.",
            "After getting the Defuse, set off both mines in room one, which resets the steps in room two. In the final room, just run."},
            blocks = new List<string>
                                        {
                "iwii.x.SmmWi",
                "iii .X.mmm .",
                " x.X.1.....i",
                "im   i.m xm.",
                "i   .X.w   .",
                "iN w..     .",
                ".   .i  mWW.",
                "   m.i..X  W",
                " ....iii   W",
                "X..iii..m m ",
                " mt .i.XXXX.",
                "i..i.t.mmm .",


                                        }
        });

        // Eleven rows. One 'G' in the last row gives catTarget 1. The uppercase 'D' cells are not
        // counted.
        levelData.Add(new csLevelData
        {
            title = "Pushy Aligny",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Wood burns, Stone Doesn't.",
            "After burning a path to the cat, you'll have to block the laser again for safe retrieval.",
            "You can't unblock a laser by pushing stone out of the way. Either use pull, or push wood into it's place."},
            blocks = new List<string>
                                        {
                ".X.N       ",
                "X*XXX    XX",
                "WWWWW    WD",
                "WWDWW    WW",
                "DWWWW    WW",
                "WWWDW  5 WW",
                "WWWWW    DW",
                "WDWWW    WW",
                "WWWWD    WW",
                ".D.XX    XX",
                ".G.        ",




                                        }
        });

        // Twelve rows. 'S' appears four times, in four different rows, so catTarget is 4. The 'C'
        // cells add nothing to either target.
        levelData.Add(new csLevelData
        {
            title = "The Middle Rink",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "If a cat is in a dead end, you should leave it till last.",
            "Most routes onto the large, central rink, have a route back to your starting location.",
            "You'll need to make 4 trips onto the main rink. The last trip will be for the dead-end cat."},
            blocks = new List<string>
                                        {
                                          "iiC.iiiiCiSi",
                                          "  ..iiiCii. ",
                                          " XiSiiCiii. ",
                                          "iii.iCiiiiSi",
                                          " Xi iiiiii. ",
                                          "  i .    .. ",
                                          "  xXi   N.. ",
                                          "  i ....... ",
                                          "  i ....... ",
                                          "iii X  Ciiii",
                                          "iii i..S. ii",
                                          "iiiiiiiiii i",




                                        }
        });


        // Twelve rows. One 'S' near the bottom gives catTarget 1. The trailing blank lines in the
        // source are outside the quoted rows and add no rows.
        levelData.Add(new csLevelData
        {
            title = "The Mine Line",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "What methods do you have to defeat the laser?",
            "A well placed explosion would be helpful.",
            "You can lure the bear across a laser if it is distracting you.",
            "How would you move the mine without getting burned, or setting it off?",
            "Use two blocks to push the mine off the laser line.",
            "Then use a block to push the mine alongside the laser, and then set it off."},
            blocks = new List<string>
                                        {
                                         "   W   W    ",
                                         "            ",
                                         "            ",
                                         "     m     b",
                                         "            ",
                                         "            ",
                                         " 5        N ",
                                         "            ",
                                         "            ",
                                         "    .*.     ",
                                         "    .S.     ",
                                         "   W...W    ",


 
                                            
                                        }
        });


        // Twelve rows. One 'S' at the end of the second row gives catTarget 1. Dropping the spaces
        // leaves the id "1234".
        levelData.Add(new csLevelData
        {
            title = "1 2 3 4",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Four rooms. What are your dependencies? You can't reach the cat without Skates...",
            "You can't reach the Skates without a Defuse... You can't reach the Defuse without the Push...",
            "You can't reach the Push without... Oh, no, sorry, you can reach the Push."},
            blocks = new List<string>
                                        {
                "............",
                ".1W   .iiiiS",
                ".W  .C.iiiii",
                ".   .x.iiiii",
                ".  XXXXX XXi",
                ".  X   X X i",
                "...X XXX X..",
                ".  X X   X  ",
                ". XX XXXXX N",
                ".     .x.   ",
                ".w    .C.  t",
                ".5w   .   t9",

                                        }
        });

        // Nine rows. One 'S' in the eighth row gives catTarget 1. The uppercase 'R' cells are not
        // counted.
        levelData.Add(new csLevelData
        {
            title = "Spinny Mirror Burny",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "You can rotate mirrors by walking into them.",
            "Deflected lasers can burn out obstacles.",
            "After burning clear a path, you might want to deflect the laser away."},
            blocks = new List<string>
                                        {
                "         ",
                "   N  W  ",
                " XXX     ",
                "  *X  R  ",
                " XXX     ",
                "      D  ",
                " XXX     ",
                " XSD  R  ",
                " XXX     ",

                                        }
        });

        // Ten rows. Two 'G' cells between 'X' walls give catTarget 2. The id is
        // "Burn/Block/Bridge".
        levelData.Add(new csLevelData
        {
            title = "Burn / Block / Bridge",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "That laser needs blocking. You can't get cats while it's there.",
            "Stone would be handy to block the laser.",
            "Some of that wood is just in the way. You can burn that.",
                                       "Can you get the stone to block the lasers both ways? Now work out how to get to the cats?",
                                       "Maybe you can climb in?",
            "If you have spare blocks lying around they might help?",
            "Build a bridge using spare blocks, connecting the half step to the cat wall."},
            blocks = new List<string>
                                        {
                " DDW WXGXD",
                " DD  WX XD",
                "  W. NX X ",
                "   x .X X ",
                "D  . 5XGX ",
                "DD    X~XD",
                "DD DDDD DD",
                "XXXXXXX XD",
                "    *  r  ",
                "XXXXXXX~XD",


                                        }
        });

        // Ten rows. One 'G' in the last row gives catTarget 1. The id becomes
        // "SquashyFireyDeathBox".
        levelData.Add(new csLevelData
        {
            title = "Squashy Firey Death Box",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You'll have to move fast to get the Push Power.",
            "If you push blocks in the path of the fire, you can stifle it out. If that is what you want.",
            "The cat is trapped between walls. You can't push it free, but there is a place you can climb.",
            "You'll have to clear the wood away from the half block. Maybe that fire would be handy?",
            "Create a path for the fire to go to the wood in the top right. Then let the fire burn out.",
            "Find somewhere safe to hide while the fire travels up. Hole up in a corner, then push yourself free when clear."},
            blocks = new List<string>
                                        {
                "XXXXX XXXX",
                "XwDWDDDDD ",
                "XDWWWWWWWW",
                "XDD   D WD",
                "XWWWWWWWW ",
                "X     W W ",
                "X WWWWW W ",
                "X    5W D ",
                "XXX XXXXXX",
                " GX f X N ",


                                        }
        });

        // Fourteen rows. 'S' appears six times (two in the first row, one in the fifth, two in the
        // twelfth and one in the thirteenth), so catTarget is 6.
        levelData.Add(new csLevelData
        {
            title = "I Hate This Level",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "What is the quickest path to get all the cats before the fire comes?",
            "Cats by themselves, or down dead ends are worth collecting first.",
            "The cat above the ice is worth picking up first. Then back down for the rest."},
            blocks = new List<string>
                                        {
                "    ..  S.S.  ",
                "... ...... ...",
                "          i   ",
                ".......... ...",
                "         .N.S.",
                " .......   . .",
                " .    .. ... .",
                " .F..    .   .",
                " .f.. .. . ...",
                " .    .. . .  ",
                " .......   . .",
                " ..S.S ... . .",
                " S. ..       .",
                "... .. ..... .",


                                        }
        });


        // Twelve rows with no uppercase G, S or T, so catTarget is 0. One 'g' sits in each of six
        // rows, so goldTarget is 6. The id is "6Swims".
        levelData.Add(new csLevelData
        {
            title = "6 Swims",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "6 cats, 6 baths. Cross the laser 6 times, 6 Stealths.",
            "The Jump lets you out of the Stealth room.",
            "Don't waste a Stealth. Think about which one to get first.",
            "Get the bottom stealth first. Jump out, grab a cat, over the crumbly, repeat."},
            blocks = new List<string>
                                        {
                "CC >777X ~gC",
                ".. >77 X*X..",
                "CC >7 4X ~gC",
                "..vXXXXX t..",
                "CC       ~gC",
                "..       t..",
                "CC       ~gC",
                "..     N t..",
                "CC       ~gC",
                "..       t..",
                "CC       ~gC",
                ".. XXXXX t..",


                                        }
        });


        // Thirteen rows. Three uppercase 'T' cells in the seventh row give catTarget 3. The 'B'
        // and 'C' cells are not counted.
        levelData.Add(new csLevelData
        {
            title = "Pull-a-Bull",
            difficulty = 5,
            status = 1,
            hints = new List<string>{ "Trees means you need to clear the bulls first.",
            "The only thing that kills bulls here is the fire.",
            "How can you get the bulls to the fire, without burning yourself and the tree?",
            "Can you coral the bulls into a room?",
            "If a bull hits a strategically placed block, it pushes the block, then turns right.",
            "Place blocks in line with the fire entrance to send all the bulls into the room.",
            "When the bulls are in place, block the entrance, then release fire." },
            blocks = new List<string>
                                        {
                " C C C  X   X",
                " C C C  XXXXX",
"             ",
"        N    ",
"        XXXXX",
"            X",
" T T T  X   X",
" C C C  X   X",
" C C C  X XXX",
" C C C  X 6WX",
" C C C  XXXW ",
"BCBCBCB XFf X",
" C C C  X X X"

                                        }

        });

        // Eleven rows. Three 'S' cells in three different rows give catTarget 3. The lowercase 't'
        // cells and the digits are ignored.
        levelData.Add(new csLevelData
        {
            title = "Cunning Laser Box",
            difficulty = 5,
            status = 1,
            hints = new List<string>{ "With the Pull, you control the height of the mirror. So you can set the laser anywhere you like.",
            "There's wood stopping you from getting the Stealth. You can burn that. But notice what also might burn...",
            "The first cat hidden behind the trap might have to wait till you get the Defuse.",
            "When you reach the far side, use Pull to arrange some steps for a return journey.",
            "To get the cat on the far side, there is a Wood block that can't be pulled out of the way. If only you could burn it, " +
            "although of course, by now, you can't get back to set up the laser.",
            "Before burning the Wood near Stealth, pull it up one, to preserve the Wood behind it.",
            "Leave the laser burning at the second highest point before you travel across, this lets you burn the last Wood."},
            blocks = new List<string>
                                        {
" .C.S.XXX  ",
"..  D.X Xx.",
".... .N X .",
"..S. .  X .",
"..tx .  XD.",
".... x  XS.",
" C . .  X..",
"D. tD. 6X  ",
" . .7. RX .",
"1X ...X*X x",
" . ...XXX..",
                                        }
        });

        // Ten rows. One 'S' in each of the fifth and sixth rows gives catTarget 2. The '@' cell
        // counts toward nothing.
        levelData.Add(new csLevelData
        {
            title = "Spiral Gauntlet",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Use the Spiral power to hurl bears around. Hopefully into the void.",
            "Don't push your cats into the void by mistake."},
            blocks = new List<string>
                                        {
"bb X   bbb",
"  wX x bbw",
"  wXW w   ",
"..........",
"NS  X@XW  ",
"WS  X XW  ",
".....x..  ",
"b  .b  .Wb",
"bxw. x .w ",
" b . b ...",

                                        }
        });


        // Thirteen rows. Two 'S' cells inside the 'X' boxes at the lower right give catTarget 2.
        levelData.Add(new csLevelData
        {
            title = "Spiral Pull",
            difficulty = 5,
            status = 1,
            hints = new List<string>{ "The Spiral Power helps you bash your way in to get the Pull.",
            "The Pull will let you free the cats.",
            "If bears trouble you, you can build walls using the Pull.",
            "The Spiral will confuse bears temporarily.",
            "You can push bears away if you are holding a block and walk forwards into it."},
            blocks = new List<string>
                                        {
"             ",
"             ",
" WWW    @    ",
"XWWWX        ",
"WWWWWW  N   W",
"W 6 WW      W",
"WWWWWW       ",
"XWWWX   XXXXX",
" WWW    XSWWW",
"b     b XXXXX",
"        WWWSX",
"      b XXXXX",
"             ",
                                        }
        });

        // Thirteen rows. One 'S' in the third row gives catTarget 1. The id keeps the slashes:
        // "Clear/Climb/Skate/Blow".
        levelData.Add(new csLevelData
        {
            title = "Clear / Climb / Skate / Blow",
            difficulty = 4,
            status = 1,
            hints = new List<string>{"What can you change without breaking anything? Clearing traps is a good start.",
            "The cat is blocked by some burnable Wood, and a blastable Stone.",
            "How can you get a mine in place to blast away the stone? By triggering another mine that might push it?",
            "To set up your Stone clearing mine, you'll need to trigger the mine by the ice rink.",
            "Climb into the crumbly, then Skate past the top mine.",
            "After triggering the mine which opens the cat door, you still need to burn that Wood out the way.",
            "Use mines to clear a path for the laser to bounce round the mirrors." },
            blocks = new List<string>
                                        {
"~ XCiiiiiiCX~",
"~ XCXXXm XXX~",
"~ XCXSXm X~~~",
"~ XX.D.  X~~~",
"   d W       ",
"     R  Rm   ",
"             ",
"   WDWw Wm   ",
"  t  ttt     ",
"  t  R  r  N ",
"~X * R1XXXXX~",
"~X       tCX~",
"~XXXXXXXXXCX~"

                                        }
        });

        // Ten rows. One 'S' in the eighth row gives catTarget 1. All spaces are removed, giving
        // the id "Dousafavour".
        levelData.Add(new csLevelData
        {
            title = "Do us a favour",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "Bulls can be helpful for those with patience.",
            "Wait for bull to do all the hard work for you."},
            blocks = new List<string>
                                        {
"XX    X XX",
"WXXN   WX ",
"  XXXX  WW",
" XX  XXXX ",
"XX  W  X  ",
"   XW  X W",
"X XX X XXX",
"   WB  XSX",
"XXXXXXXX X",
"iiiiiiiiii"

                                        }
        });

        // Fourteen rows. One uppercase 'T' gives catTarget 1. Three lowercase 'g' cells give
        // goldTarget 3.
        levelData.Add(new csLevelData
        {
            title = "Shifty Bear Remover",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "You can't stop half way along the ice unless there is something there to stop you. Think about all the places you can stand from which to push things. Even if they aren't in the same room as you.",
            "Shift the first crate down, so that you can then stand above it to pull it up. Now you can send it across the ice to let you stop anywhere.",
            "The first bear you can just shift into the void. Make sure you don't lose the gold though. You might have to lure it into position.",
            "You can't shift the bear trap out the way without losing the gold, so you have to defuse it. Then barge your way through the crate room.",
            "The large bear room is not inviting. The crumbly floor might help, but someone has to volunteer to trigger it. The tidy up can be done from safety."},
            blocks = new List<string>
                                        {
"X   b   XD DD ",
"X   b   X D  D",
"XXXXxXXXXXXtXX",
"   X X    X X ",
"  TX X    iii ",
"XXXX XXDXX . X",
" b X X   XD. X",
" g X X  8X . D",
"   X X   Xg.1X",
"XXXXxXXXXXX.XX",
"XN  b   X Dg D",
"X   b   XDD D ",
"x  CbC  x  D D",
"X   b   X D  D"

                                        }
        });

        // Ten rows with no uppercase G, S or T, so catTarget is 0. Four 'g' cells, two of them in
        // the eighth row, give goldTarget 4.
        levelData.Add(new csLevelData
        {
            title = "Save-a-Bull",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Shift is powerful at a distance, but gold near voids introduces risk.",
            "If only there was something else that could clear the path for you.",
            "That bull could do it, shame he can't get up there though.",
            "Use Shift to release the bull.",
            "Burned bull? Try blocking the laser with the Stone first."},
            blocks = new List<string>
                                        {
"gx  . .  .",
".   . .  x",
"x xx. .xWB",
"   W. .  x",
"..... ....",
"     w8   ",
" .... ....",
"D xg. .gW ",
"   x.N.X  ",
".  *. .X g"

                                        }
        });


        // Ten rows. One 'S' between 'X' cells gives catTarget 1. The uppercase 'R' and the digit
        // '9' are not counted.
        levelData.Add(new csLevelData
        {
            title = "Mirror Bad",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Skates let you change direction on ice.",
            "That wooden platform by the cat cage looks handy. Shame if it burned down.",
            "Don't touch the mirror else you burn your platform. Instead, skate there." },
            blocks = new List<string>
                                        {
"iiiiiiiiii",
"iiiiiWiiii",
"Wiiiiiiiii",
"iiiiiiiiii",
"iidXiiiiii",
"iiXSXiiiii",
"iidXNiiiii",
"i.iiiiiiii",
"i9Riiiii*W",
"iiiiiiiiii"

                                        }
        });

        // Thirteen rows. catTarget is 0, because no uppercase G, S or T appears. Five 'g' cells
        // give goldTarget 5.
        levelData.Add(new csLevelData
        {
            title = "Some Paths are Sweeter",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "The first four mines you can blow, no problem. You then face a choice of up or down path...",
            "Ok, so not the up path. After grabbing the gold from the lower path, you'll want to quickly snatch the next gold on your left, in and out.",
            "The next room on the left is a mirror of room one. Hide with the gold till it is safe to emerge.",
            "The last four mines are tricky, but you only need to trigger the one directly up ahead of you. This pushes the half step into play, from where you can wall-run to mop up."},
            blocks = new List<string>
                                        {
" XXXX g. g   ",
"X  mWWWWwWW..",
"     WWXXXm  ",
" m   m       ",
" X  XXXXXXXXX",
"    X   NX   ",
"X   X m XX m ",
"XXX X D Xg   ",
"  X XXdXXXXX ",
"Xg  X   mX  m",
"XmW X .XWX  m",
"XmXgX   W   W",
"    XXXX XXX "

                                        }
        });

        // Ten rows. 'G' appears seven times, three of them in the fourth row, so catTarget is 7.
        levelData.Add(new csLevelData
        {
            title = "Jump Cells",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Jump between cells of cats and bears. Work out where you are going to end up before you jump." },
            blocks = new List<string>
                                        {
"b W  b  W ", 
"  WG   NW ", 
" WWWWWWWWW", 
" WG W GWGW", 
" WWWWWWW W", 
"GWGW4  WWW", 
" W WWWWWW ", 
"bWbW  W W ",
"WWWW  WGWW",
"  W   WWW ",

                                        }
        });


        // Thirteen rows. One uppercase 'T' in the eleventh row gives catTarget 1. Only spaces are
        // stripped, so the id keeps the equals sign: "Patience=NotCooked".
        levelData.Add(new csLevelData
        {
            title = "Patience = Not Cooked",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "All good things come to those who stand on a rock and wait for the fire to kill the bear."},
            blocks = new List<string>
                                        {
"DDDDDDDDDDDDD", 
"DDDDDDDDDDDDD", 
"DDDDDDDDDDDDD", 
"DDDWDDDDDDDDD", 
"DDDDDDDD b DD", 
"DDDDDDDDDDDDD", 
"DDDDDDDDDDDDD", 
"DDDDDDDDDDDDD", 
"DDDDDDDD~~~DD", 
"DDDDDDD~~ ~~D", 
"DDfDDDD~ TN~D", 
"DDDDDDD~~ ~~D", 
"DDDDDDDD~~~DD", 
                                        }
        });


        // Twelve rows. One 'S' in the tenth row gives catTarget 1. The id keeps the hyphen:
        // "SomeWoodGood-SomeBad".
        levelData.Add(new csLevelData
        {
            title = "Some Wood Good - Some Bad",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "With some cunning redirection, you can selectively burn some wood.",
            "Work out which blocks of wood are annoying, and which to keep.",
            "Burn the first and last block of wood. Look which mirrors point at these and try and get the laser to them." },
            blocks = new List<string>
                                        {
                "  R * r  <w ", 
                "         <  ", 
                "w r  rr  .D.", 
                "     r   .d.", 
                "         .D.", 
                "  R   >v .d.", 
                " >w R wv .D.", 
                " ^     v .N.", 
                " ^   r v .D.", 
                " ^     v .S.", 
                " ^     v ...", 
                ">^     >>>>>",


                                        }
        });


        // Twelve rows. Three 'S' cells in three rows give catTarget 3. The id becomes
        // "Thatmirrorwouldlookniceoverthere".
        levelData.Add(new csLevelData
        {
            title = "That mirror would look nice over there",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "If you push the mirror on to the ice rink, you can use it to travel up to pick up a cat.",
            "But you'd be wasting your time, that solution doesn't work. Instead look at clearing the obstacle to the upper room.",
            "Can you use the mirror to burn open the door to the trap cat?",
            "Given you don't have Pull, make sure you don't Push the mirror into a corner you can't push out of."},
            blocks = new List<string>
                                        {
"       .XX. ",
"       . S. ",
"       ..i. ",
"       iiii ",
"       iiii ",
"       .i.. ",
"   x  N.tS. ",
"      X.XD.X",
" . X        ",
" SX*        ",
"5.          ",
"    r X  d X",


                                        }
        });

        // Twelve rows? No: ten rows. One 'T' in the second row and two in the seventh row give
        // catTarget 3. The 'B' cells are not counted.
        levelData.Add(new csLevelData
        {
            title = "Explode-a-Bull",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Timing is everything.",
            "Four mines, three bulls. Trigger then run.",
            "Remember that even though it looks like a square, there is only one vertical side, and one horizontal side.",
            "After the bulls are dead, collect cats without falling down a hole."},
            blocks = new List<string>
                                        {
"xB        ",
"Xx m T m x",
"xB        ",
"  ...i... ",
"m .iiiii. ",
"  .iiNii. ",
"TBii T ii ",
"  .ii ii. ",
"m .iiiii. ",
"  ...i... ",

                                        }
        });


        // Twelve rows. One uppercase 'T' in each of four rows gives catTarget 4. The id is
        // "MineBear!".
        levelData.Add(new csLevelData
        {
            title = "Mine Bear!",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Run away!",
            "Lure bears near mines, then blow them up. But have remorse, for they are bears."},
            blocks = new List<string>
                                        {
"~~~~~~~~~~  ", 
"~T m m m m  ", 
"~           ", 
"~  ~~~~~~~~~", 
"   ~T      N", 
"   ~        ", 
"~~~~  ~~~~~~", 
"m m   ~T m m", 
"      ~     ", 
"~~~~~~~  ~~~", 
" b b b b ~T ", 
"         ~  ", 
                                        }
        });


        // Eleven rows. The single 'T' in the ninth row gives catTarget 1. The 'B' cells and the
        // lowercase 'm' count toward nothing.
        levelData.Add(new csLevelData
        {
            title = "Corale!",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Bulls avoid voids. Digging makes voids. Do the maths.",
            "One mine, four bulls. How to get them all in the blast radius?",
            "Your bull cage starts off a bit porous. Sort that out.",
            "Dig to make a 3x3 cage for the bulls surrounding the mine, then dig to send bulls into the kill zone.",
            "Trigger the mine, without getting bulled."},
            blocks = new List<string>
                                        {
" B    xxx  ", 
"           ", 
"    x     x", 
"  B x  m  x", 
"    x     x", 
" B     2   ", 
"      xxx  ", 
"           ", 
"  B     TN ", 
"           ", 
"           ",
                                        }
        });

        // Eleven rows. Two 'T' cells side by side in the ninth row give catTarget 2. The
        // apostrophes stay in the id "Stairs'n'Bears".
        levelData.Add(new csLevelData
        {
            title = "Stairs'n'Bears",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "If only there was some way to get those Powers?",
            "Stairs would come in handy. Any chance of moving them?",
            "Mines will push the half block into place, if triggered in the right order.",
            "Once you get the Jump Power, you can go anywhere.",
            "The only way to kill the bears is with a trap.",
            "You can step down into a bear enclosure and quickly plant a trap. Best lure a bear to one end first though."},
            blocks = new List<string>
                                        {
"XXXXXXXXXX ",
"X .bXt..tX ",
"Xb. X4..1X ",
"X . XXXXXX ",
"X . X      ",
"X . X      ",
"XXXXX   m  ",
"N    m     ",
" TT mw     ",
"       m   ",
".......... ",

                                        }
        });



        // Fourteen rows. Two 'S' cells, one in the first row and one in the seventh, give
        // catTarget 2.
        levelData.Add(new csLevelData
        {
            title = "Tri-Nitro-Toluene",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "You can release the water if you want. It's great for travel, but annoying for picking up cats.",
            "Or you can just run the gauntlet of mines, stopping on the safe spots." },
            blocks = new List<string>
                                        {
"....S......m..",
".....m x.mmm..",
".....m. .m....",
"...mmm.mmm....",
"... ..........",
"...x.......mmm",
"...S...N...m.m",
"mm.....  mmm.m",
".m..... ~ ....",
".mmm...m m....",
"...m..........",
".mmm...mmm....",
".m.....m.m....",
".mm x  m.mmm..",

                                        }
        });


        // Fourteen rows. The counted cells are twelve 'S' and one 'T'; the second row alone holds
        // two 'S' and the 'T'. That gives catTarget 13 and goldTarget 0.
        levelData.Add(new csLevelData
        {
            title = "Multi-Mega-Mix",
            difficulty = 5,
            status = 1,
            hints = new List<string>{ "Erm.. Ok.. Yeah, bit tricky this one. Don't go down? Because you'll die?",
            "Up and right into room one with mines. Which can you set off in order to get the steps out of there?",
            "Outside the mine room you have a choice of Powers, either Stealth or Defuse, hmmm... choices...",
            "Stealth didn't work out too well that time did it. Defuse might be better to battle through the bull enclosure.",
            "That stack of wood is annoying. Can you get rid of it?",
            "After using the mirrors to burn the first column of wood, you can now climb on the second column. Now you can hop on to the ice and pick a Power.",
            "Did you pick Stealth? Did that help? No? Oh. Try picking Shift instead then.",
            "With shift you can push bulls down holes or into lasers. You can block lasers. But you still have to get inside that cat cage...",
            "You can make a bridge from the half step to the cat cage using your Shift Power."
            },
            blocks = new List<string>
                                        {
"S   XXXixDt SS",
"S   WC8iDDt ST",
"S   W..iDDt SS",
"  X WC7iDDXB  ",
"tXX XXXiX.XXtt",
"  tR SXitR    ",
"  XXCCXi.N    ",
". t  SXi.XXXXX",
"1^ XXXXi.  WwX",
">^ *tiiC  m  X",
">^  tiiC   W X",
"7^S    i.  m X",
".XX XXXi.XXXXX",
"  X XSXi..XB  ",
                                        }
        });


        // Fourteen rows. Four uppercase 'T' cells at the right edge give catTarget 4. The 'C'
        // cells are not counted.
        levelData.Add(new csLevelData
        {
            title = "Trenchant",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Confined bears die. Can you push their doors in?",
            "You can push lines of blocks all as one.",
            "You can dig trenches of water to come and fill voids, which can then have Stone blocks dropped in." },
            blocks = new List<string>
                                        {
"  5   N   2   ", 
"~           ~~", 
"~ xxxxxxxxx ~T", 
"~ x xbx xbx ~ ", 
"~ XbX XbX x ~ ", 
"~ XWXWXWXWx ~T", 
"~  CtCtCtC  ~ ", 
"~           ~ ", 
"~  CtCtCtC  ~ ", 
"~ XWXWXWXWX ~T", 
"~ XbX XbX X ~ ", 
"~ x xbx xbx ~ ", 
"~ xxxxxxxxx ~T", 
"~           ~~", 
                                        }
        });


        // Thirteen rows with no uppercase G, S or T, so catTarget is 0. Lowercase 'g' appears
        // fourteen times, so goldTarget is 14.
        levelData.Add(new csLevelData
        {
            title = "Wet Release",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You can dig to selectively release water.",
            "You don't have to release the bears until you feel safe to do so."},
            blocks = new List<string>
                                        {
".  .WgWWgW.t ",
" . t.WgWWgW. ",
" .. N.Wg WgWt",
" .. WtWWW WgW",
".W .t.gmg.bW ",
".W .t.WWW.bW ",
".W .t. 2 .bW ",
"..  WW ~ WW  ",
"W. Wb.   .1. ",
"W. Wb.WWW. . ",
"W. Wb.gmg. . ",
". WgW WWWtW .",
". tWgW gW.  .",
                                        }
        });


        // Thirteen rows. One 'G' and four 'S' cells make catTarget 5. The lowercase 'r' and the
        // arrows are not counted.
        levelData.Add(new csLevelData
        {
            title = "Water in the Hole",
            difficulty = 5,
            status = 1,
            hints = new List<string>{ "First things first, escape room one. You can't go past the laser, so how can you negate the void?",
            "Can you clear a path of water towards the void? Be wary that ice will clog up your path.",
                                      "Trigger the left mine, then the right. Then walk on the crumbly to guide the water to the void, without letting the water touch the ice. After the water has filled the void it will be too steep to climb on to the half block, if only there was some way to walk on water?",
                                      "Releasing ice lets you walk on it to climb over the half block. After this you may struggle to travel upwards. But notice the 3 mines on the wall you walked past, you can trigger one, two or three of them...",
                                      "Trigger just two mines, because the third would have pushed the Power down the hole. Head up and round to the bull enclosure.",
                                      "A bit of mirror turning will burn your way clear to the bull room. You can't get past a laser using just Dig, but you could encourage the bull to push a block you place, which then stops the laser.",
                                      "Or you could climb on the walls, then drop down onto the mirror, which redirects the laser to a safer place.",
                                      "If the cat is stuck in a laser field, you might have to run along the walls to flush it out. The rest of the level is just mopping up."},
            blocks = new List<string>
                                        {
                "  w   X    . ", 
                "Ci2X       .r", 
                "Ci.    .G  .X", 
                "CSX B  .  N.X", 
                ". .X   XXXXXX", 
                "WD.<<X .S.S R", 
                "D X     XXXX ", 
                "D.W  iii   X ", 
                "WXX  CCC~  X ", 
                "w w. mm    X ", 
                "wXX^<<x.   X ", 
                "mmmXXSXXXXXX ", 
                " ww XXXr   .*", 
                                        }
        });

        // Thirteen rows. One 'S' in the third row gives catTarget 1. The id is
        // "JumpAround...JumpAround...".
        levelData.Add(new csLevelData
        {
            title = "Jump Around... Jump Around...",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Right, Up, Right, Up... Repeat." },
            blocks = new List<string>
                                        {
"XXXX XXXXX XX",
"XX XXXX XXXXX",
"SXXXXXXXXXXXX",
"XXXXXXXXXXXXX",
"X XX XXXXXXXX",
"XXXXX  XNXXXX",
"XXXXX4 XXXXXX",
"XXXXXXXXXXXXX",
"XXXXXXX XX XX",
" XXXXXXXXXXX ",
"X XXXXXX XXXX",
"XXXXXXXXXXXXX",
"XX XXXXXXXXX ",

                                        }
        });


        // Thirteen rows. 'S' appears seven times, two of them in the seventh row, so catTarget is
        // 7.
        levelData.Add(new csLevelData
        {
            title = "Some Complicated Pulling",
            difficulty = 5,
            status = 1,
            hints = new List<string>{"Get the Pull Power, stand next to stone, hold X, press in direction of stone, move around with it, then release X to drop it.",
            "After leaving the first room you'll want to use the stone to block the lasers in the second room. Never leave a block behind if you can take it with you.",
            "You can liberate the third block and use it to shield your exit from room two. Try to push blocks into problems ahead of you, and then once the danger has gone, pull them back into play from behind you.",
            "Block four in room three can be pushed downwards to help shield the lasers there. You can then have three blocks at your disposal in room three.",
            "Room three opens up into the big corridor. There are three lasers which can be pushed down holes to make your life easier. You'll need blocks to push them, and you might need to set up blocks to guard your back while you do it."},
            blocks = new List<string>
                                        {
"XXXXXX XXX  X",
"**XNXW  X   X",
"    X*  XS  X",
"S   .*  XX. X",
"        SX**X",
" *XXXXXXXX.. ",
" .XS X  XS   ",
"X*XXWX 6X    ",
"  SXSW XXX.  ",
"  XX XXXWX.  ",
" .*X     XX .",
" XXX     X  .",
" X*  .  *X   ",

                                        }
        });


        // Twelve rows. Two 'G' cells near the top give catTarget 2. The question mark stays in the
        // id "PowerGood?".
        levelData.Add(new csLevelData
        {
            title = "Power Good?",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Are those Powers by themselves going to help? The stealth wears off past the water, and skidding right into the laser is not much better.",
            "If only there was a way to get both Powers... Best of luck with that.",
            "Instead try herding the cats round, see what you can accomplish.",
            "There is a free space inside the cat box, before the laser, which it is possible to herd two cats into.",},
            blocks = new List<string>
                                        {
"   Ww G  4W ", 
"B  Ww  G 6W ", 
"   W*   WWW ", 
"  NWW~~   W ", 
"~~~WW~~WWWW~", 
" B          ", 
"     W W    ", 
"    WvCvW   ", 
"    W7W3W  B", 
"     v0v    ", 
"  B   W     ", 
"~~~WWWWWWWW~", 
                                        }
        });


        // Thirteen rows. Two uppercase 'G' cells give catTarget 2. Two lowercase 'g' cells give
        // goldTarget 2, so the same letter counts differently by case.
        levelData.Add(new csLevelData
        {
            title = "Blowing Hot and Cold",
            difficulty = 4,
            status = 1,
            hints = new List<string> { "Which Power would be most useful? The ice blocks are melting so you don't have long to choose.",
            "Melting the ice is great, it lets you change direction while in the middle lake. But being sank in water makes climbing out on to half blocks difficult.",
            "The Heater clears the wood, which lets you use the Freezer. Now you can toggle any temperature.",
            "Walk through water till you are lined up with the half-blocks you are aiming for, then freeze the lake, then skid sideways."},
            blocks = new List<string>
                                        {
                "   WDW  NW9W ", 
                "        GWWW ", 
                " WWW         ", 
                "IW&wW        ", 
                " WWW         ", 
                "        ii   ", 
                "    I  iiii  ", 
                "   WWWiiiii  ", 
                "WW WgwiiiiiiW", 
                "gW WWWiiiiiiw", 
                "WW    iiiii W", 
                "   WWW ii    ", 
                " G W3W   WWWI", 
                                        }
        });


        // Twelve rows. One 'G' inside an 'X' box gives catTarget 1. The lowercase 's' is not
        // counted, because only uppercase 'S' is.
        levelData.Add(new csLevelData
        {
            title = "Did I Ask For Slippers?",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "You can't get in the cat cage without steps. You can't move the steps without a push.",
            "You can't get the push while it's inside the Stone room. You can't get inside the Stone room without the steps, which you can't move unless you set off the mine.",
            "And you can't set off the mine because you are wearing Slippers! Erm... why not take your slippers off then? (Water will help).",
            "If you can't move the existing steps, you can always try pushing a big stone into water."},
            blocks = new List<string>
                                        {
"~D         D", 
" D       w D", 
"  XXX    m  ", 
"  XGX       ", 
"  XXX    N  ", 
"     ...    ", 
"     . .    ", 
"     .s.    ", 
"        WWW ", 
"        W5W ", 
"        XXX ", 
"DD      . .D", 
                                        }
        });


        // Twelve rows. One 'G' gives catTarget 1, and two 'g' cells in the third row give
        // goldTarget 2.
        levelData.Add(new csLevelData
        {
            title = "Crate Balls of Fire",
            difficulty = 5,
            status = 1,
            hints = new List<string>{ "You can't climb out of water on to a half step. But if that water iced over, then you'd be able to.",
            "Heating the world melts all the ice, and burns all the crates, but also kills any cats you aren't holding, and sets fire to you. Pros and cons really.",
            "Get all the cats before using the Heater. This then melts ice, which fills voids, which lets you pass to the left.",
            "Once you get the Freezer then you can make ice bridges to climb on to the half steps.",
            "You don't want to slide into any traps, so melting the ice would help."},
            blocks = new List<string>
                                        {
"WWWWWWWWWWWW", 
"W   W   W   ", 
"IC dW g Wgti", 
"W w W w W   ", 
"WW~WWW~WWWDW", 
"W   W   W   ", 
" . .i w C & ", 
"W   W   W   ", 
"WWDWWW~WWWCW", 
"W   W w W   ", 
"W 3 W G C N ", 
"W   W   W   ", 
                                        }
        });


        // Ten rows. One 'G' in the second row gives catTarget 1. The hyphen stays in the id
        // "Lurey-Chilly".
        levelData.Add(new csLevelData
        {
            title = "Lurey-Chilly",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Freeze stops all animals in place.",
            "Those bears are blocking the corridors. Nuisance.",
            "Any way to get the bears out of the way before freezing them?",
            "Lure both bears into the passing places before freezing. Luring bear one is simple, for bear two you'll have to work " +
            "out where to stand."},
            blocks = new List<string>
                                        {
"WW .w.WWWW",
" WWWG     ",
"..........",
"          ",
"          ",
"NWWW3     ",
"w. WWWWWW.",
" .  b     ",
"W.w.WWWWWW",
"   .b     ",
                                        }
        });


        // Thirteen rows. catTarget is 0. Four 'g' cells give goldTarget 4: one in the eighth row,
        // two in the ninth and one in the tenth.
        levelData.Add(new csLevelData
        {
            title = "Premature Boilage",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "With the Shift Power, you can shuffle things around, but you'll need to clear a bit of working space.",
            "You can't shift one gold free, without pushing its opposite down a void, you'll have to clear the wood some other way.",
            "Unclog the upper passages to reach the Heater.",
            "Before triggering the Heater, remember that you'll need somewhere wet to extinguish yourself.",
            "Clear access to the water before triggering Heater. Don't let a block fall in the water while doing this."},
            blocks = new List<string>
                                        {
"  XWWWWWWWW  ", 
"  XWWWWWXXX  ", 
"XXX  XXXX XXX", 
" WX  WWWW   ~", 
"XXXX XXXX.XXX", 
"        X&XN ", 
"XDX     X X  ", 
"XgXX    X X X", 
"g.gD    X X D", 
"XgXX    X X X", 
"XDX     X X  ", 
"        X X8 ", 
"XXXXXXXXX XXX", 
                                        }
        });


        // Thirteen rows? No: twelve rows. One 'G' and one 'S' in the tenth row plus one 'S' in the
        // last row give catTarget 3.
        levelData.Add(new csLevelData
        {
            title = "Moore's Crocodiles",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "You remember that bit in 'Live and Let Die' where he jumps over the crocodiles?",
            "With Shift, you don't have to go to objects, you can make them come to you.",
            "If you head down in to the free row too early, can't reach the second sleeping cat.",
            "If only there was a way of heading up for the sleeping cat, then travelling back down to the free row.",
            "It is a little known fact, that you can walk on a laser turret without dying.",
            "You can move the laser turrets around without touching them.",
            "Line up all the turrets in the centre, then go up, and walk down the path of turrets."},
            blocks = new List<string>
                                        {
"x    XCX*   ", 
"     X X *  ", 
"     X X  * ", 
"     X X   *", 
" *   X X    ", 
"  *  X X    ", 
"   * X X    ", 
"    *X8X    ", 
"x.....C.....", 
"Gv    SN   v", 
"............", 
"SxxxxC Cxxxx", 
                                        }
        });


        // Thirteen rows. catTarget is 0, because the lowercase 's' cells are not counted. Five 'g'
        // cells give goldTarget 5.
        levelData.Add(new csLevelData
        {
            title = "Slipper-tastic",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "With slippers, you don't trigger crumbly floor or mines or traps. And you lose your slippers in water.",
            "First get slippers, then get both golds without getting wet.",
            "You don't want to trigger the first mine, until you have saved the gold it would push into the void.",
            "The only way to cross the void is to fill it with water. You can trigger crumbly to flood it, and later to ice it over.",
            "You can get the slippers from above, and then skid down into the trap room.",
            "When in the trap room, you need a way of getting past the void on your right.",
            "Use the water to ditch the slippers. Trigger the mine, then trigger the crumbly to let the water flood you an exit right."},
            blocks = new List<string>
                                        {
"i.   W    iii", 
"WWWWCW^WWWWWW", 
"   WgWs      ", 
"...WWWWWWWW..", 
" ...     sW C", 
"C...N~WWW~W i", 
" ...      W W", 
"g...WWWWW WmW", 
" ...gCCCC   W", 
"C.WWWWWWWWW ~", 
" .tm ..gWgW C", 
"WW~  WW WCWWW", 
"ii   W    .ii", 

                                        }
        });


        // Eleven rows. The blank line before the first row is not a string, so it adds no row. One
        // 'G' in the last row gives catTarget 1.
        levelData.Add(new csLevelData
        {
            title = "Quickly!",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Ok, what have we got. A cat trapped by wood, and a laser not burning the wood, because a stone block is in the way...",
            "Can you move the stone block? Without dying, obviously?",
            "Maybe the melting ice cube would help you move the stone without getting burned? But be quick. Maybe a restart would help." },
            blocks = new List<string>
                                        {

"x..x    x..",
"           ", 
"           ", 
"           ", 
"           ", 
"           ", 
"   I       ", 
"x..X    x..", 
" Dx*  W    ", 
".  .5      ", 
".GN.       ", 
                                        }
        });


        // Twelve rows. One 'T' gives catTarget 1. Two 'g' cells give goldTarget 2.
        levelData.Add(new csLevelData
        {
            title = "Complex Bear Squasher",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Bears trapped in a single square die. You can use the Push to squash bears.",
            "Bear number two may need luring out of the way before squashing.",
            "The third bear, off to the side, will need luring on to the trap. How can you get in and clear the path for him?",
            "Push the block to the left of room one. This prepares your exit from the side bear. Use the block to the right to climb into the side bear's enclosure, grab the gold, then escape to the right. Now you can lure it to the trap.",
            "After dealing with the first three bears, head up to the triangle room, push things till you can exit the side.",
            "In the last room we have two bears that need luring to somewhere that you can squash them."},
            blocks = new List<string>
                                        {
"xxxxx. W .xx", 
" W  x W W xb", 
"    ...x..xx", 
"    . XbX.  ", 
"XXXX. w X.XX", 
"    ..XxXX. ", 
"Wgx W  Wb X ", 
"Xb  .5  WX.t", 
"XXXX...  .XX", 
"    ... N. T", 
"   xx.....  ", 
" W bx.xg..x ", 

                                        }
        });


        // Nine rows. Two 'S' cells in the fourth row and two in the eighth row give catTarget 4.
        levelData.Add(new csLevelData
        {
            title = "Two Quickly",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Four rooms, two ice block bridges. Not enough time. Prioritise.",
            "Only two rooms require the ice to get in, work out which these are.",
            "Use the ice to get into the bottom two rooms quickly."},
            blocks = new List<string>
                                        {
"         ",
"   N     ",
" WWW WIW ",
" WSW WS> ",
" wvW WWW ",
"   I     ",
" WWW W^W ",
" <SW WSW ",
" WWW IWW ",


                                        }
        });


        // Thirteen rows. Four 'S' cells in four rows give catTarget 4. The 'P' cell is not
        // counted.
        levelData.Add(new csLevelData
        {
            title = "Nobody said anything about...",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Spiders jump blindly at noise, moving like a chess knight. Two forwards, Once to the side. " +
            "Running quickly won't help. Instead step where they can't jump to.",
            "You can gain some distance from a spider if you climb over a wall, but beware it coming back at you the other way."},
            blocks = new List<string>
                                        {
" w           ", 
" W         w ", 
" WW      S W ", 
" WWWw     WW ", 
" WW     wWWW ", 
" WS       WW ", 
" w         W ", 
"    N     Sw ", 
"    w    P   ", 
"  S W        ", 
"   WWW       ", 
" wWWWWWw     ", 
"             ", 
                                        }
        });


        // Fourteen rows. One uppercase 'T' in the second row gives catTarget 1. The column of
        // lowercase 't' cells counts toward nothing.
        levelData.Add(new csLevelData
        {
            title = "Trap Spider",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You don't have long before the spiders escape. If you aren't prepared, you are dead.",
            "Set traps where the spiders are likely to jump. Avoid obscure corners that they wouldn't touch. You may have to go back and retrieve traps that weren't sprung."},
            blocks = new List<string>
                                        {
"        XXXXXX",
"  T           ",
"  N           ",
"  t           ",
"  t           ",
"  t     XIIIIX",
"  t     XIIIIX",
"  t     XIIIIX",
"  t     XIIIIX",
"        XIDDIX",
"        XXPPXX",
"        XXPPXX",
"        XXPPXX",
"  1     XXXXXX",
                                        }
        });


        // Fourteen rows. catTarget is 0. Two rows each hold two 'g' cells, so goldTarget is 4. The
        // id is "2Spider".
        levelData.Add(new csLevelData
        {
            title = "2 Spider",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Slippers stop spiders hearing you, but you lose them in water.",
            "You don't make noise when skidding on ice."},
            blocks = new List<string>
                                        {
"   i      i   ", 
"   i      i   ", 
"   s      s   ", 
"  ~~~   P~~~  ", 
"i ~g~ ii ~g~ i", 
"  ~~~    ~~~  ", 
"              ", 
"   i      i   ", 
"   i      i   ", 
"   s   N  s   ", 
"  ~~~    ~~~  ", 
"i ~g~ ii ~g~ i", 
"  ~~~P   ~~~  ", 
"              ", 
                                        }
        });


        // Twelve rows. Two uppercase 'T' cells, in the tenth and twelfth rows, give catTarget 2.
        // The apostrophe stays in the id "Don'tJustStandThere".
        levelData.Add(new csLevelData
        {
            title = "Don't Just Stand There",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Stop dying like an idiot and think. Why does the top bear run down, and the bottom bear run up? Because you are standing in the middle...",
            "Don't stand in the middle, run down to lure the top bear up, or up to lure the bottom bear down. (Sorry for calling you an idiot).",
            "Once you get past the first mine, you'll want to hang on to your stealth. But that water is stopping you getting past the laser while stealthy.",
            "If you can ice over the water that would be handy. But how to get the ice to touch the water?",
            "Skid across the centre aisle, then back along the bottom to trigger the mines. Now walk on the crumbly to let the water touch the ice."},
            blocks = new List<string>
                                        {
"w   iWb.  X ", 
"mmmX W WDXX ", 
"iii ~W WDiii", 
"   X W WDX  ", 
"iiim X WDiii", 
"   XvW WDX  ", 
"iii  W WDiii", 
"mmmXiW WD   ", 
"w   iW W~XX ", 
"   TiW W*8XW", 
"N   iW .XXX ", 
"   TiWbC7mXW", 
                                        }
        });


        // Fourteen rows with no uppercase G, S or T, so catTarget is 0. Six 'g' cells give
        // goldTarget 6.
        levelData.Add(new csLevelData
        {
            title = "Only stupid people struggle with this one.",
            difficulty = 5,
            status = 1,
            hints = new List<string>{ "(Just kidding about the stupid people thing). OK, erm, you can use the Shift to open and close fire " +
            "gates, to selectively burn out traps, without burning gold. Try guiding fire downwards to the trap on your left, then quenching it.",
            "Now it's safe to enter, but that force arrow stops you getting past room one. However you can guide the Defuse Power down from above, with a bit of jiggling.",
            "You can now defuse the trap that was to your right, which gives you access to the wood blocked room.",
            "The wood blocked room needs the door burning to access, but you'll have to protect all your gold by sliding it " +
            "safe before you let the fire out. Have fun."},
            blocks = new List<string>
                                        {
" X  Xtx  xtx  ",
" X W  .  .N   ",
"XX.....  .XXXD",
"  . fF.  . x  ",
"xx. . .  .   x",
"W .   .  .  x.",
"Dg.. ..  .  xg",
" x1 Wx.  .g  .",
" x x x.  .WxW ",
"  Wx x.  .x  x",
" x  W . 8.W  W",
"gXXXX>.  . xxg",
"XXWWDd.  .XXX.",
" X  gW.  .    ",
                                        }
        });

        // Ten rows. One 'S' in the first row and one in the sixth row give catTarget 2.
        levelData.Add(new csLevelData
        {
            title = "Now you see me...",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Exit room one... well up or left don't look promising.",
            "In the wood block row, you can now push things around. Get the stealth.",
            "You can now travel down to the big open space, either left or right.",
            "Left didn't work, you get the cat, but then you are stuck. Try right.",
            "You can now push these half blocks past the force arrows and use them to shove a bridge back in to the start room.",
            "Grab stealth, then head up and down into the cat room."},
            blocks = new List<string>
                                        {
"  >  S~ ~ ", 
"ww>   XXX ", 
"  >       ", 
"..... .r..", 
"XXXXX~X XX", 
"77    ~ SX", 
"N     ~*rX", 
"XXXXX~X...", 
" d 5d D 7v", 
"......X X.", 
                                        }
        });

        // Eleven rows. Two 'S' cells, in the second and eighth rows, give catTarget 2.
        levelData.Add(new csLevelData
        {
            title = "Mirrored Shift Box",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "You can slide the lasers, mirrors and blocks around from walkway outside.",
            "Use the mirror to negate the laser that stops you entering the main room.",
            "You can shove the laser down a void, or use mirrors to block the laser.",},
            blocks = new List<string>
                                        {
"    X  Xxx ",
" r *X  X.S.",
"XXXXX  XXXX",
"      N    ",
"     8     ",
"x.XXX  XXX.",
"  X.X  X*  ",
"  XSX  X X ",
"   .X  .   ",
"    X  x   ",
"    X  .   ",
                                        }
        });


        // Fourteen rows. One 'T' inside the ring of lowercase 'x' gives catTarget 1. The many 'D'
        // and 'R' cells are not counted.
        levelData.Add(new csLevelData
        {
            title = "Burn Box Bear Bounce",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You can jump down onto a mirror, wait for it to burn a line, then step off and back to reset it.",
            "Toggle a mirror, then step to the side to skulk for a bit, then toggle it back once it has burned a bear.",
            "Toggle as many mirrors as possible safely, burn out paths for bears, then try to get home safe."},
            blocks = new List<string>
                                        {
"DDDDDRDDDDDRDD",
"DDb DDRDDDDDRD",
"DDDDDDDRDDDDDR",
"DDDDNDDDRDDDDD",
"DRDDbxxxDRDDDD",
"DDRDx T xDRDDD",
"DDDRDxxxbDDRDD",
"DDDDRDDD DDDRD",
"DDDDDRDDDDDDDR",
"RDDDDDRDDDDDDD",
"DRDD*DDRDDb DD",
"DDRDDDDDRDDDD ",
"DDDRDDDDDRDDDb",
"DDDDRDDDDDRDDD",
                                        }
        });

        // Thirteen rows. One 'G' and two 'S' cells give catTarget 3. The 'I' cells are not
        // counted.
        levelData.Add(new csLevelData
        {
            title = "Ice Gate",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "After getting the push, work out how to get the laser to burn in to the ice room.",
            "Line your wood up against the column of stone and push.",
            "Don't burn everything in the ice room. Think what might come in handy.",
            "Once in the ice room, use the half block to get the two cats. Then think about the one remaining.",
            "Push and Jump are useless on the last two cats. Try using the laser...",
            "Use Stone blocks to push laser to burn wood, then remove laser." },
            blocks = new List<string>
                                        {
"          N  ",
"       ......",
"       Dv  G.",
"       ......",
"             ",
"       XXXXXX",
"       WS..SW",
"      WXXXXXX",
"   *  WDIIDdX",
"      WDIID X",
"      WXXXXXX",
"   X    CC 5D",
"       XXXXXX",
                                        }
        });

        // Twelve rows. 'G' appears thirteen times, five of them in the last row, so catTarget is
        // 13.
        levelData.Add(new csLevelData
        {
            title = "Cat Lure Ice Cross",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Avoid the ice hole. Chase cats for a bit.",
                                      "Struggling with cats? That cat food would help.",
                                      "You can get the cat food if you climb on top of the walls."},
            blocks = new List<string>
                                        {
"   wiw   GGG",
"   WiW      ",
" r WiW *    ",
"  wWiw0     ",
"WWWWiWwWWwGw",
"iiii.iiiiiii",
"WWWWiWWWWwGw",
"  wWiWw     ",
"  NWiW r    ",
"   WiW      ",
"   wiw   GGG",
"   GiG   GGG",
                                        }
        });



        // Fourteen rows. Six 'G' cells in six rows give catTarget 6. The id keeps the hyphen:
        // "Rando-Bear".
        levelData.Add(new csLevelData
        {
            title = "Rando-Bear",
            difficulty = 3,
            status = 1,
            hints = new List<string>{"Run!!!",
                                     "No seriously, just run! (And push and squash)"},
            blocks = new List<string>
                                        {
" X WWW  WWW W ",
"W   b  G  b NW",
"W G    WW    W",
" W W  WW  X G ",
"WW WW       W ",
" b X WW WW  W ",
"  W  W 5   WW ",
" W     W   WXW",
" WW W  X  WWWW",
"WG XW    W  WW",
"W  W  W  WX bW",
"XWb      WWWGW",
" W  W X  b W  ",
"    WWWW G W  ",

                                        }
        });


        // Nine rows. Three 'G' cells give catTarget 3. The title has no spaces, so the id equals
        // the title.
        levelData.Add(new csLevelData
        {
            title = "Claustrophilia",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "You can push if there isn't a metal block on that row/column."},
            blocks = new List<string>
                                        {
"DDDDXDXDD",
"D5WWDWGWD",
"DDDXDDDWD",
"DGDX DDDD",
"DDDD w.DD",
"DDWWXWDDD",
"DDXDDDDXD",
"XXGXDDDDD",
"DDXDWWXDD",

                                        }
        });

        // Twelve rows. Four 'G' cells give catTarget 4. Two of them share the eleventh row.
        levelData.Add(new csLevelData
        {
            title = "Bloody Stupid Moggies",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Once you enter a crumbly room, you can't leave.",
            "Herd cats out of dead-end rooms by walking opposite the door, eg the room behind." },
            blocks = new List<string>
                                        {
"XX XXXXXXX X",
"X   X   XN  ",
"    C G X   ",
"X   X   X   ",
"XXXXXXXXXX X",
"X   X   X   ",
"X G X       ",
"X   X   X   ",
"XXCXXXXXXXXX",
"X   X   X   ",
"X G C G X   ",
"X   X   X   ",
                                        }
        });


        // Eleven rows. One uppercase 'T' in the first row and one in the ninth row give catTarget
        // 2.
        levelData.Add(new csLevelData
        {
            title = "Trail Bull-Laser",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Get out the way of the laser.",
                                       "Find a skiddy route out of there. Right is a nice direction to start with.",
                                       "Pull mirror into place to kill bull, and not yourself."},
            blocks = new List<string>
                                        {
"  .X.WTW   ", 
"i6. .......", 
"i.. .i  ii.", 
"ii. .iii  i", 
" i. .iiii i", 
"i . .  i ii", 
"ii. . i ii ", 
"... .......", 
"  .*.WTW   ", 
". .W.WRW. .",
". .B.WRW. .",


                                        }
        });

        // Twelve rows. Four 'S' cells give catTarget 4. The 'B' cells are not counted.
        levelData.Add(new csLevelData
        {
            title = "Minotaur Maze",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Avoid bulls." },
            blocks = new List<string>
                                        {
                                       ".  .S.B ..  ", 
                                       ".......... .", 
                                       ".S. .... . .", 
                                       ".   .S .  B ", 
                                       "... ..   .. ", 
                                       "..     ....S", 
                                       "... ..   ...", 
                                       "   B.. . . .", 
                                       ". .... .   .", 
                                       ". .    .. ..", 
                                       ". .. . ..B..", 
                                       ".B.. . .... ",

        }
        });

        // Eleven rows. One 'T', ringed by arrows, gives catTarget 1. The 'C' cells add nothing to
        // either target.
        levelData.Add(new csLevelData
        {
            title = "Crumbly Bum",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Survive long enough on the crumbly till the bull dies." },
            blocks = new List<string>
                                        {
                                       "XXXXXXXXXXX", 
                                       "CCCCCCCCCCC", 
                                       "CCCCCCCCCCC", 
                                       "CC^CCCCCCCC", 
                                       "C<T>CCCCCCC", 
                                       "CCvCCCCCCCC", 
                                       "CCCCCCCCCCC", 
                                       "CCCCCCCCCCC", 
                                       "CCCCCCCCCCC", 
                                       "XXXXXXXXXXX", 
                                       "X*DDDDDDD b", 



        }
        });



        // Twelve rows. One 'S' and one 'G' give catTarget 2. One 'g' gives goldTarget 1.
        levelData.Add(new csLevelData
        {
            title = "Companion Crate",
            difficulty = 5,
            status = 1,
            hints = new List<string>{ "That fire would be handy to get rid of the trap. Can you stay somewhere safe while it happens?",
            "The half wood is handy to get past the force arrows.",
            "You can shuffle both free blocks up into the top room, you might have to go back and forth a bit.",
            "Use both blocks to get past the left pointing force arrows."},
            blocks = new List<string>
                                        {
                                       "    .d   ^  ", 
                                       "    ^ ....v.", 
                                       ".....    v .", 
                                       "i  N...... .", 
                                       "ig.xt      .", 
                                       "i   .    8 .", 
                                       "iXXX.      .", 
                                       "   S.      .", 
                                       " G  .      .", 
                                       "X....XXXXXW.", 
                                       "<.  .f     .", 
                                       "<.  ........", 

        }
        });



        // Twelve rows. One 'T' gives catTarget 1. The period stays in the id "Aroundtheforest.".
        levelData.Add(new csLevelData
        {
            title = "Around the forest.",
            difficulty = 5,
            status = 1,
            hints = new List<string>{ "Not much elbow room to start with. Try leaving the mirror near the door while you pull in and squash up all the Stone.",
            "Once you are out of the first room, you need to deal with the big column of crates. Beware the vulnerable tree.",
            "Quickly push the crates to leave the laser touching Stone not Wood.",
            "Free up the mirrors to kill the bear without burning the tree."},
            blocks = new List<string>
                                        {
"        D   ", 
"        D   ", 
"       ND   ", 
"XXXXXXXXDXXX", 
"   Xr 6XD   ", 
"X WX   XDXXX", 
" WWXW  XD   ", 
"WWrXWXXXWXXW", 
"WrrXWWWWD XW", 
"XXXXXXXXDXXX", 
"  bX*   WT .", 
"XXXXX   D  X", 
                                        }
        });


        // Twelve rows. One 'T' in the seventh row gives catTarget 1. The id becomes
        // "SpookyActionataDistance".
        levelData.Add(new csLevelData
        {
            title = "Spooky Action at a Distance",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You can interact with the mirrors.",
            "Those crates are annoying.",
            "Line up the mirrors to burn the crates. When a crate is gone from a column, you can then move it.",
            "If two mirrors are too far apart, you can push them against a wall to reduce this distance."},
            blocks = new List<string>
                                        {
" X    WW    ",
" X    DW    ",
" XR   WW    ",
" XXR  WW    ",
"BX*   WWXBBB",
"XXXXXXXXXXXX",
"  T      8 N",
"XXXXXXXXXXXX",
" XrrRrWD    ",
" X    WW    ",
" X  rrWW    ",
" X    WW    ",
                                        }
        });

        // Ten rows. One 'S' gives catTarget 1, and one 'g' gives goldTarget 1. The lowercase 'n'
        // cells count toward nothing.
        levelData.Add(new csLevelData
        {
            title = "Sand which is shrinking",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Sand disperses when it gets moved. If you need to use it as a step, don't move it more than you need to." },
            blocks = new List<string>
                                        {
"      WWW ",
" XXX  WWW ",
" XSX  WWW ",
"..........",
"  N   5   ",
"          ",
"    . XXX ",
" n  . XgX ",
"    . XnX ",
".......n..",
                                        }
        });

        // Eleven rows. One 'S' in the second row gives catTarget 1. The id becomes "SandonIce".
        levelData.Add(new csLevelData
        {
            title = "Sand on Ice",
            difficulty = 5,
            status = 1,
            hints = new List<string>{ "Don't slide if there is nothing to stop you. You'd have to restart.",
            "You can move the half block anywhere along free lines. Just hold push while skating towards it, to change its row or column.",
            "That cat can not be reached by half blocks alone, you'll need the Jump Power first, for which the half block should suffice.",
            "You can't go down into the cat area using just the half block, unless you have something above it to bounce off.",
            "After getting Jump, push some sand above the cat entrance, then push the block sideways into place. Bounce off the sand to push the block downwards."},
            blocks = new List<string>
                                        {
".X.ii.....i",
".4.ii.SX Xi",
"...ii......",
"iiiiiiiiiii",
"iiiXiiiiiii",
"iiiiiiiiiii",
"iniwii<iiii",
"iiiiiiiiiii",
"iii5iiiiiii",
"iii<iniiiii",
"iiiiiiiiiii",


                                        }
        });

        // Ten rows. Five 'G' cells, each enclosed by 'X' cells, give catTarget 5.
        levelData.Add(new csLevelData
        {
            title = "Keep it Tight Now",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You start with 6 empty squares. These are valuable, cherish them.",
                                      "Use your empties to travel round the board. Take from ahead, and shove behind.",
                                      "When you release a cat, shove a block in it's cage to earn yourself another empty.",
                                      "Look for the row with no metal, and the column with no metal. These are great for moving your empties around." },
            blocks = new List<string>
                                        {
"WWWWWWWWWW",
"WXXWWWWWWW",
"WGXWWWWWWW",
"WXXWXGXWWW",
"WWWWXXXWWW",
"WWWW6  WXX",
"WWWW   WGX",
"WWWWWXXWXX",
"WXXXWGXWWW",
"WXGXWXXWWW",
                                        }
        });


        // Fourteen rows. Four 'G' cells give catTarget 4 and goldTarget 0. The id becomes
        // "IslandHopping".
        levelData.Add(new csLevelData
        {
            title = "Island Hopping",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "If you get a cat wet, you'll have to catch it again. Repeat until all cats are on the same island.",
            "To get all the cats onto one island, it helps if they don't retreat to the island they just left. Diving off the stone makes the cats more likely to swim somewhere new."},
            blocks = new List<string>
                                        {
"~~~~~~~~~~~~~~",
"~~~~~~~~~~~~~~",
"~~~~~~~~~~~ N~",
"~~G w~~~~~   ~",
"~~  ~~~~~~G ~~",
"~~~~~~~~~~w~~~",
"~~~~~~~G~~~~~~",
"~~~~~~  ~~~~~~",
"~~~~~~  w~~~~~",
"~~~~~~~ ~~~~~~",
"~~~~~~~~~~~~~~",
"~~~~~~~~~~wG ~",
"~~~~~~~~~~~b ~",
"~~~~~~~~~~~~~~",
                                        }
        });


        // Ten rows. Six 'G' cells, two of them in the eighth row, give catTarget 6. The 'P' cells
        // are not counted.
        levelData.Add(new csLevelData
        {
            title = "Sand Spiders",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Pushing a row or column makes the sand drain, which lets you walk on it.",
            "Spiders can only jump into empty spaces."},
            blocks = new List<string>
                                        {
"nnnnnnnnnn",
"nnnnnnnPnn",
"nGnnnnnnnn",
"nGnnnnnnnn",
"nnnn5 nnnn",
"nnnn  nnnn",
"PnnnnnnnGn",
"nnnGnnnnGn",
"nnnGnnPnnn",
"nnnnnnnnnn",
                                        }
        });

        // Fourteen rows. One 'T' in the first row, one 'S' in the sixth row and five 'S' in the
        // eighth row give catTarget 7.
        levelData.Add(new csLevelData
        {
            title = "Sand Bull Timer",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "There's a timer on this..."},
            blocks = new List<string>
                                        {
" X X   . T .  ",
" X X . . . . .",
" X X . . . . .",
" X X . .b. .b.",
"XXnX . . . . .",
"SX X . . . . .",
" XBX . . . . .",
"rXR.S.S S.S S.",
" XXX . . . . .",
"NX*X . . . . .",
" X X . . . . .",
" X X . . . . .",
" X X . . .b. .",
" X X . . . . .",
                                        }
        });

        // Thirteen rows. Four 'S' cells give catTarget 4. The many 'P' cells count toward neither
        // target.
        levelData.Add(new csLevelData
        {
            title = "The Web of Things",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Spiders are blind, they fall off their webs easily."},
            blocks = new List<string>
                                        {
" ... S..  S  ",
"PP... ....P..",
".S ..P...  ..",
"N   . ..  .. ",
"...   .  ..PP",
"....  . ..  .",
"P P        ..",
"......  .....",
" ..         P",
" P  .P. . ...",
"S.... .P.  ..",
" ...  . .. P.",
" .. P.. P.. P",
                                        }
        });


        // Twelve rows. One 'T' in the seventh row gives catTarget 1. The id becomes
        // "PullingonIce".
        levelData.Add(new csLevelData
        {
            title = "Pulling on Ice",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Pulling while on ice stops you skidding.",
            "If you can survive long enough on the ice, the spiders will fall down holes."},
            blocks = new List<string>
                                        {
"iiiiiix   xi",
"iiiiiixP Pxi",
"iii.iix   xi",
"iiiiiix   xi",
"i.iiiix   xi",
"iiii.ix   xi",
"iiiiiix6T xW",
".iiiiix   xi",
"iii.iix   xi",
"i.iiiix   xi",
"iiiiiix   xi",
"iiiiiixPNPxi",
                                        }
        });

        // Fourteen rows. Five 'G' cells, each inside a 'D' ring, give catTarget 5. The id is
        // "Wellthesearehorrible.".
        levelData.Add(new csLevelData
        {
            title = "Well these are horrible.",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Hatchlings are like spiders, but move one place diagonally. Usual rules apply.",
            "You can travel directly away from a hatchling without it chasing. Or use the Pull to push it out the way.",
            "Half crates save time, and are safe to stand on."},
            blocks = new List<string>
                                        {
"      DDD     ",
"DDD   DGD     ",
"DGD   DDD     ",
"DDD           ",
"     ddd   DDD",
"    6      DGD",
"     dd    DDD",
"              ",
"     D        ",
"DDD Dpp       ",
"DGD DppD    N ",
"DDD  d     DDD",
"    p      DGD",
"           DDD",
                                        }
        });


        // Fourteen rows. The last row alternates 'S' and other cells and holds seven 'S', so
        // catTarget is 7.
        levelData.Add(new csLevelData
        {
            title = "Shifty-Block-Stopper",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "That crate would come in handy, to stop you sliding all over the ice.",
            "After liberating the crate, use it to stop you over-shooting. Shift it into the ice, then run into it. You can shove it along ice corridors to take one step at a time.",
            "The pair of cats by the down arrow can be captured by putting the crate under the arrow.",
            "There are two places where the crate can act as a bridge between a half Metal and a full Metal, letting you step over. You might have to shuffle the Crate back and forth a bit though.",
            "Some cats you can't get a direct line on to. But you can use your shift power shove them into somewhere where you can get them." },
            blocks = new List<string>
                                        {
".........i....",
".........i....",
".........i....",
"..XXXXX..i....",
"..x v x..i....",
"..  .  ..i....",
"..  .   ii....",
"..D . 8 ii....",
"........  ....",
"..X.x Xx  ....",
"iii^  X   iiii",
".. .X NX.i..X.",
"ii .x.i..i..ti",
"S.S.S.S.SvS.S.",
                                        }
        });


        // Thirteen rows. Four uppercase 'T' cells give catTarget 4. The hyphen stays in the id
        // "Bear-Control".
        levelData.Add(new csLevelData
        {
            title = "Bear-Control",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You've got 4 Powers to scoop up. Then just go round confining bears to death."},
            blocks = new List<string>
                                        {
"XXXXXXX  X  X",
"6 b W  W XWbX",
"T      WbX WX",
"XXXX WXb X  X",
"T  Wb X  WbWX",
"5   WWXb    X",
"XXXXXXX  XXXX",
"b   W4XW  W  ",
"  W  TXW     ",
"XW XW XW XXXX",
"Xb X bX WWW 8",
"Xb XW XN    T",
"Xb X  XXXXXXX",
                                        }
        });

        // Ten rows. catTarget is 0. The two 'g' cells in the eighth row give goldTarget 2. The id
        // is "3-2-1-Bang!".
        levelData.Add(new csLevelData
        {
            title = "3-2-1-Bang!",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "The bombs can be pushed four times, then they blow up!",
            "Those traps can't be pushed out of the way, but an explosion may push them over the edge.",
            "Push the bombs alongside the traps. The last push will have to be via crate."},
            blocks = new List<string>
                                        {
"          ",
"N       o ",
"        5 ",
"        o ",
"          ",
"       vD<",
".     ....",
"t     tgXg",
".     ....",
"       >D^",
                                        }
        });

        // Ten rows. One 'T' in the ninth row gives catTarget 1. The id becomes "OneDimension".
        levelData.Add(new csLevelData
        {
            title = "One Dimension",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Pull or push the bomb three times to arm it.",
            "Last push has to be with the crate. Wait till bear in blast radius, but not the tree.",
            "Or just shove the bear down the resultant hole. I'm not going to tell you how to live your life."},
            blocks = new List<string>
                                        {
"     N    ",
"          ",
"          ",
"     b    ",
"     D    ",
"          ",
"     o    ",
"     6    ",
"     T    ",
"          ",
                                        }
        });

        // Ten rows. catTarget is 0, because 'B' is not counted, and two 'g' cells give goldTarget
        // 2. Both the comma and the spaces are stripped, so the id is
        // "PreparationPreparationandExplosives".
        levelData.Add(new csLevelData
        {
            title = "Preparation, Preparation and Explosives",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "That bomb goes off in 4 pushes. What can you do to prepare.",
            "Those traps are in the way. If only they could be push aside.",
            "Dig holes, then plant half blocks to the side of the mine. The detonation clears the traps."},
            blocks = new List<string>
                                        {
"t X    t  ", 
"  X X     ", 
"  X X     ", 
"  X X   2 ", 
"  XoX     ", 
"  XWX     ", 
"  X X     ", 
"  XBX    N", 
"..XXX ....", 
"g.X X .g..", 
                                        }
        });

        // Twelve rows. catTarget is 0. One 'g' in each of six rows gives goldTarget 6.
        levelData.Add(new csLevelData
        {
            title = "Remote Detonation",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You can't go to right, but you can slide across the gold from there if it's lined up nicely.",
            "If it's not lined up, send over the explosives to push it into line.",
            "Send explosives to push the gold. Start with things that wouldn't affect anything else.",
            "Clear the furthest column first, then the middle, then the closest. You may end up with a spare."},
            blocks = new List<string>
                                        {
"     o . Xg.", 
"      ov   .", 
"N      .gX .", 
"       . X .", 
"     o v   .", 
"       .XgX.", 
"       .   .", 
"     8 v  g.", 
"       .   .", 
"     o .XgX.", 
"       v   .", 
"      o.gX .",


                                        }
        });

        // Thirteen rows. catTarget is 0, and one 'g' in the tenth row gives goldTarget 1.
        levelData.Add(new csLevelData
        {
            title = "Perverse Push Columns",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You can remotely detonate bombs to push the gold into position. But the bombs always detonate in the row they started.",
            "Push the gold into row containing the bomb before detonating it to push it right.",
            "You'll have to skate round a bit to find the right column from where you can move the gold, then the bomb, three times."},
            blocks = new List<string>
                                        {
"~XXXXXXXXXX~~", 
"~Xii iiiiiX~~", 
"~Xiiiii iiX~~", 
"~Xi iiiiiXX~~", 
"~XiiXi iiiX~~", 
"~X8ii.iiiiX~~", 
"~Xiii iiiiX~~", 
"~XXXXXXXX^X~~", 
"~Xo   o   X~~", 
"~X go     X~~", 
"~XXXXXXXXXX~~", 
"~~~~~~~~~~~~~", 
"~~~~~~~~~~~~~", 

                                        }
        });

        // Ten rows. One 'T' gives catTarget 1. The id becomes "CorridaCorridor".
        levelData.Add(new csLevelData
        {
            title = "Corrida Corridor",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "You'll need to get that bull out."},
            blocks = new List<string>
                                        {
"X       XD",
"X  1    XB",
"X  tX   XX",
"          ",
"  r r *   ",
"  t     NX",
" Tr     5D",
"X X     XD",
"X       XD",
"X       XD",
                                        }
        });

        // Fourteen rows. Two 'T' cells, in the fifth and twelfth rows, give catTarget 2.
        levelData.Add(new csLevelData
        {
            title = "Field of Battle",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Shuffle bombs at the spiders. Or just shift them into the resulting holes."},
            blocks = new List<string>
                                        {
"              ",
" p     xxx    ",
" p    XXXXX   ",
" Pp      wo   ",
" T    ow      ",
"  p      wo   ",
"      ow      ",
" P p    8wo   ",
"p     ow      ",
"      XXXXX   ",
" P     xxx    ",
" T      N     ",
"              ",
"              ",
                                        }
        });

        // Eleven rows. One 'T' gives catTarget 1. The lowercase 'l' cells are not counted.
        levelData.Add(new csLevelData
        {
            title = "The Leader of the Pack",
            difficulty = 2,
            status = 1,
            hints = new List<string>{ "Run around a lot."},
            blocks = new List<string>
                                        {
"           ",
"           ",
"   T   W   ",
" t    W   l",
"    NW t   ",
"    W   l t",
"   W  ww   ",
"    l  ww  ",
"    t   ww ",
"  l      w ",
"           ",
                                        }
        });

        // Twelve rows. catTarget is 0. Six rows each hold two 'g' cells, so goldTarget is 12.
        levelData.Add(new csLevelData
        {
            title = "Hop Contest",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Take your time. Don't move without checking your destination. "},
            blocks = new List<string>
                                        {
"W WW W W WWW", 
"WWW WWWWW WW", 
"WW WgWWWgW W", 
"WgWWW N WWWg", 
"WWWPW W W WW", 
"WgWWW 4 WWWg", 
"WW WgWWWgW W", 
"WWW WW WW WW", 
"WWWW WWW WW ", 
"  PWWgWgWWW ", 
"W WWWWWWWWW ", 
"  WWWgWgWW  ", 

                                        }
        });


        // Ten rows. One 'T' at the end of the second row gives catTarget 1. The uppercase 'L' is
        // not counted.
        levelData.Add(new csLevelData
        {
            title = "Need More Traps",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Not enough traps for all the bears. Maybe the cloner can help.",
            "Stand next to trap. Hold 'X' then press the arrow in the direction of the trap. This sets the clone source. Now hold 'X' and point anywhere else to duplicate the trap. 'X' by itself cancels clone source."},
            blocks = new List<string>
                                        {
                                         "    W     ", 
                                         "... W ...T", 
                                         "    W     ", 
                                         " bw W wb  ", 
                                         "w w W w wt", 
                                         "wbw . wbw ", 
                                         "w   .   w ", 
                                         "wbw . wbw ", 
                                         "wLw . w w ", 
                                         "  w . w   ", 
                                        }
        });


        // Ten rows. One 'T' in the first row gives catTarget 1. The id becomes
        // "MoreNeedMoreTraps".
        levelData.Add(new csLevelData
        {
            title = "More Need More Traps",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Not enough traps for all the wolves. Maybe the cloner can help.",
            "Stand next to trap. Hold 'X' then press the arrow in the direction of the trap. This sets the clone source. Now hold 'X' and point anywhere else to duplicate the trap. 'X' by itself cancels clone source."},
            blocks = new List<string>
                                        {
                                         "     T    ", 
                                         "    www   ", 
                                         "    WWW   ", 
                                         "  t  L  t ", 
                                         "          ", 
                                         "    WWW   ", 
                                         "    www   ", 
                                         "    lll   ", 
                                         "  N lll   ", 
                                         "    lll   ", 
                                        }
        });

        // Thirteen rows. One 'T' gives catTarget 1. The 'B' and 'L' cells are not counted.
        levelData.Add(new csLevelData
        {
            title = "The Clone Ranger",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "If the tree burns before the cat leaves you lose. The bull doesn't last long, but longer than the tree.",
            "Can you delay the laser hitting the tree?",
            "Clone wood up and down the laser path for long enough to let the cat escape."},
            blocks = new List<string>
                                        {
                                        "      d      ", 
                                        "      d      ", 
                                        "             ", 
                                        "    .. ..    ", 
                                        "    .   .    ", 
                                        "    .d L.N   ", 
                                        "    .   .    ", 
                                        "    .....    ", 
                                        "      T      ", 
                                        "      XB     ", 
                                        "      *      ", 
                                        "      .      ", 
                                        "      d      ", 
                                        }
        });


        // Thirteen rows. One 'T' gives catTarget 1, and one 'g' gives goldTarget 1. The hyphen
        // stays in the id "Unrepeata-bull".
        levelData.Add(new csLevelData
        {
            title = "Unrepeata-bull",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You need to kill the animals, but the only lethal thing on screen is a blocked up laser. How to unblock it?",
            "Clone a bull and send it up the pipe.",
                                      "Leave the gold in place to keep the bull in control. Stay on the right after revealing laser. After cat is released you can clone metal to shield you from the laser."},
            blocks = new List<string>
                                        {
                                        "  ..XX XX..  ", 
                                        "  ..XX XX..  ", 
                                        "  ..XXPXX..  ", 
                                        "  ..XX XX..  ", 
                                        "  ..XX XX..  ", 
                                        "  ..XX XX..  ", 
                                        "  .. T L ..  ", 
                                        "  ..   gB..  ", 
                                        "  .........  ", 
                                        "  ..XXWXX..  ", 
                                        "  ..XX*XX..  ", 
                                        "  ..XXWXX..  ", 
                                        "  ..XX XX..  ", 
                                        }
        });


        // Eleven rows. One 'T' gives catTarget 1, and one 'g' in the first row gives goldTarget 1.
        // The id is "You'llneverwalkaclone.".
        levelData.Add(new csLevelData
        {
            title = "You'll never walk a clone.",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "More ice would be nice. But when it's gone it's gone in both places.",
                                      "Water near void fills void.",
                                      "You can clone metal to keep yourself safe from the laser, but you can't erase metal.",
                                      "After the bear has been lasered, you'll need some water to swim back to the tree."},
            blocks = new List<string>
                                        {
                                       " X....X Rgr", 
                                       "*X....X    ", 
                                       ".X....X....", 
                                       "X......XX X", 
                                       "X... T X   ", 
                                       "X..I   X ~ ", 
                                       "X... L XN  ", 
                                       "X......XXXX", 
                                       "...........", 
                                       "...........", 
                                       " ...b..    ", 
                                        }
        });


        // Twelve rows. catTarget is 0, and one 'g' gives goldTarget 1. The commas are stripped, so
        // the id is "MirrorMirrorMirror.".
        levelData.Add(new csLevelData
        {
            title = "Mirror, Mirror, Mirror.",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Ultimately you'll have to find a way past the trapped bear. Cloning alone can not kill it.",
            "A well placed half crate would slow the laser down while you pass it. If you time it right, you can dispatch the first bear.",
            "You'll want to clone the mirror and bring it back home, but it's tricky getting past the laser on the way back. You can block the laser on the upper path with a half metal." },
            blocks = new List<string>
                                        {
                                        "            ", 
                                        "            ", 
                                        "            ", 
                                        "............", 
                                        "     b    . ", 
                                        "..x...... . ", 
                                        " .b.dL    . ", 
                                        " .x.........", 
                                        " .   gX*Xr N", 
                                        ".......X....", 
                                        "            ", 
                                        "            ", 
                                        }
        });


        levelData.Add(new csLevelData
        {
            title = "Copyright - Copyleft",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You can copy metal blocks to help you stop, or copy arrows to help push you.",
            "After getting the Cloner, head across to the arrow and clone it.",
            "After your first gold, clone the left arrow, then travel to the pair of gold.",
            "After grabbing third and fourth gold, slide left into the Crate, then clone the down arrow."},
            blocks = new List<string>
                                        {
                                        "iiiiiiiiiii", 
                                        "iiiiiiiigii", 
                                        "iiiiDiiiigi", 
                                        ".igiiviiiii", 
                                        "ii<iiiiiXii", 
                                        "iviiiiiiLii", 
                                        "iiiiiiiii.i", 
                                        "iXiii.iiiii", 
                                        "iiiiiiigiii", 
                                        "iiiiiiXiiii", 
                                        "iiiiiiiiiii", 
                                        }
        });


        // Twelve rows. One 'T' in the sixth row gives catTarget 1. The 'B' and 'L' cells are not
        // counted.
        levelData.Add(new csLevelData
        {
            title = "The Birds and the Bees",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "You can clone blank onto stone to enter the bull room. This lets you clone bulls.",
            "Clone a bull on the right to push a stone upwards, this might sort out the bears. Or stick a barrel in front as well?",
            "After you get the pull you can prime the barrel, then clone it infront of the original bull."},
            blocks = new List<string>
                                        {
                                        "............", 
                                        "............", 
                                        "............", 
                                        "......... wb", 
                                        "......... .6", 
                                        ".XXXXXT   wb", 
                                        ".X   XXXx ..", 
                                        ".XBo WL x ..", 
                                        ".X   XXXx ..", 
                                        ".XXXXXN   ..", 
                                        "............", 
                                        "............", 
                                        }
        });


        // Thirteen rows. One 'T' in the fourth row gives catTarget 1. The 'P' and 'L' cells count
        // toward nothing.
        levelData.Add(new csLevelData
        {
            title = "Menagerie a trap",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Sorry, I ran out of level ideas. Just run round and lure stuff into holes.",
                                      "And clone lots of traps of course..."},
            blocks = new List<string>
                                        {
"  X    P     ", 
"  X  b    XXX", 
"  XXX p XXxtX", 
"    X  TX XXX", 
" bP XXXXX  b ", 
" p lX.X. P   ", 
"  XXX XXX l  ", 
" l .X P X    ", 
" bXXX   XXX  ", 
"  X   bp .XP ", 
" XxXP   XXX  ", 
" XLX  l      ", 
" XXX b       ", 
                                        }
        });

        // Ten rows. One 'T' in the third row gives catTarget 1. The id becomes
        // "Needmoreredthings".
        levelData.Add(new csLevelData
        {
            title = "Need more red things",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "If you can't clone the mirrors, you'll have to clone the shooter...",
            "As soon as you've got the clone, you can kill the Force Arrows, and block the laser.",
            "Then shield the tree, and clone a shooter to kill the bear."},
            blocks = new List<string>
                                        {
".^....  . ",
". <     . ",
". ..  T...",
"XX.X XXXXX",
"  .X .bX  ",
"  .X*X X  ",
"  .XXX.x  ",
" ^.       ",
".L....  ..",
". . r.  .r",
                                        }
        });


        // Eleven rows. One 'T' gives catTarget 1. The lowercase 'l' and 'm' cells are not counted.
        levelData.Add(new csLevelData
        {
            title = "Hunted",
            difficulty = 4,
            status = 1,
            hints = new List<string>{ "Tripping the first mine on the right will shave a few off the pack.",
            "Once you get the Pull, it's a matter of building walls behind you, then pushing wolves down holes when possible."},
            blocks = new List<string>
                                        {
                                        "     N     ", 
                                        "  WW WW WW ", 
                                        "    <  ^6  ", 
                                        "  WWX  XWW ", 
                                        "   mW  WT  ", 
                                        "    W  W   ", 
                                        "    WllW   ", 
                                        "    WllW   ", 
                                        "    WllW   ", 
                                        "   mWllWm  ", 
                                        "  WWX  XWW ", 
                                        }
        });


        // Fourteen rows. One 'S' in the seventh row and two in the tenth row give catTarget 3.
        levelData.Add(new csLevelData
        {
            title = "Sandy Bridge",
            difficulty = 4,
            status = 1,
            hints = new List<string>{
                                        "Once you get the Push, you'll want to build some sand steps.",
                                        "The three wooden crates can't be pushed out the way, if only you had a LASER!!!",
                                        "Once past the crumbly, you can't go down because you'll get trapped. Can you move the sand any way?",
                                        "Push the mine to push the sand, then return to the room you started in. Now down and left for 2 cats." },
            blocks = new List<string>
                                        {
                                        "              ", 
                                        "...  .........", 
                                        "     .    . Wm", 
                                        " tX  Xx5 W.   ", 
                                        " n....XX..... ", 
                                        "  .   I  DX . ", 
                                        "  Xn     DXSC ", 
                                        "  .nn I nDX . ", 
                                        "vv....XX.....v", 
                                        "    SXx DW.S  ", 
                                        " rx  .   *.   ", 
                                        "...  .........", 
                                        "              ", 
                                        "              ", 


                                        }
        });


        // Ten rows. Two 'S' cells, one in the first row and one in the ninth, give catTarget 2.
        levelData.Add(new csLevelData
        {
            title = "Two Efficient Bridges",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Make two bridges from half metal to the full metal gates." },
            blocks = new List<string>
                                        {
" .SxX     ",
" .....    ",
"       ...",
"       WWW",
"   x   W.W",
"       WWW",
"       ...",
" .....    ",
"  XxS.    ",
"  ...   8 ",
                                        }
        });


        // Twelve rows. One 'T' gives catTarget 1, and one 'g' gives goldTarget 1. The id is
        // "Revealedlaser.".
        levelData.Add(new csLevelData
        {
            title = "Revealed laser.",
            difficulty = 3,
            status = 1,
            hints = new List<string>{ "Don't leave Gold till the end.",
            "After the mine goes you can lure wolves into the laser."},
            blocks = new List<string>
                                        {
"      l  w  ",
"  l      W  ",
" l       WT ",
"         WWW",
"l           ",
"  WWWw      ",
"wWW         ",
"l       WWWW",
"  WWW w w* W",
"  W vgm D  W",
"  WW.w  WWWW",
"     w      ",

                                        }
        });


        // Ten rows. One 'T' at the start of the fourth row gives catTarget 1. The id becomes
        // "ChinaShop".
        levelData.Add(new csLevelData
        {
            title = "China Shop",
            difficulty = 1,
            status = 1,
            hints = new List<string>{ "The only way to escape the corridor, is to swim.",
            "You can slide bombs down to create a trench for the water.",
            "You can't slide bombs sideways. But there is somebody who might help with that.",
            "Slide the bull into the correct row to push bombs into the correct column."},
            blocks = new List<string>
                                        {
"      o   ",
"       o  ",
"          ",
"~T    . . ",
"XXXXX.XXXX",
"   8      ",
"XXXXXXXXXX",
"B         ",
"          ",
"     o    ",
                                        }
        });


        // The first of six entries with status 0 and a grid of eight rows of spaces only. The
        // final pass gives this entry catTarget 0 and goldTarget 0. It still gets an id, "xxx1",
        // and its completion flag is still read.
        levelData.Add(new csLevelData
        {
            title = "xxx1",
            difficulty = 1,
            status = 0,
            hints = new List<string>{ "hint1",

                                        },
            blocks = new List<string>
                                        {
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        }
        });

        // Same blank eight-row grid as the previous entry. Both targets come out as 0, and the id
        // is "xxx2".
        levelData.Add(new csLevelData
        {
            title = "xxx2",
            difficulty = 1,
            status = 0,
            hints = new List<string>{ "hint1",
                                        },
            blocks = new List<string>
                                        {
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        }
        });

        // Same blank grid again. Both targets are 0, and the id is "xxx3".
        levelData.Add(new csLevelData
        {
            title = "xxx3",
            difficulty = 1,
            status = 0,
            hints = new List<string>{ "hint1",
                                        },
            blocks = new List<string>
                                        {
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        }
        });

        // Blank grid of eight rows, so both targets are 0. The id is "xxx4".
        levelData.Add(new csLevelData
        {
            title = "xxx4",
            difficulty = 1,
            status = 0,
            hints = new List<string>{ "hint1",
                                        },
            blocks = new List<string>
                                        {
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        }
        });

        // Blank grid of eight rows, so both targets are 0. The id is "xxx5".
        levelData.Add(new csLevelData
        {
            title = "xxx5",
            difficulty = 1,
            status = 0,
            hints = new List<string>{ "hint1",
                                        },
            blocks = new List<string>
                                        {
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        }
        });

        // Last entry in the list, with the same blank grid. Both targets are 0 and the id is
        // "xxx6".
        levelData.Add(new csLevelData
        {
            title = "xxx6",
            difficulty = 1,
            status = 0,
            hints = new List<string>{ "hint1",
                                        },
            blocks = new List<string>
                                        {
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        "        ",
                                        }
        });

        // Runs once, after every Add, so each entry gets its id, completion flag and targets in
        // one pass over the finished list. That includes the status 0 entries.
        levelData.ForEach(x =>
        {
            // Spaces and commas are stripped from the id, so the comma-separated saved progress
            // keeps every id whole. Titles that differ only in spacing or commas would map to the
            // same id and share one completion key. Renaming a title changes its key, so progress
            // saved under the old key is no longer found.
            x.id = x.title.Replace(" ", "").Replace(",", "");
            // PlayerPrefs.GetInt returns 0 when the key is missing, so a level with no saved
            // record stays incomplete. Only a stored value of exactly 1 sets completed, and this
            // line never sets it back to false.
            if (PlayerPrefs.GetInt("Completed_" + x.id) == 1) x.completed = true;

            // Joins all rows into one string with no separator; for example, the rows "ab" and
            // "cd" become "abcd". Only character counts are taken from the result, so losing the
            // row boundaries does not matter. Aggregate throws on an empty sequence, so every
            // entry needs at least one row.
            string thisMap = x.blocks.Aggregate((a, b) => a + b);
            // Counts uppercase 'G', 'S' and 'T' together: each is removed in turn, and the drop in
            // length is the count. For "Wrap Artist" the joined rows hold one 'S' and one 'G', so
            // the length falls by 2 and catTarget is 2. Lowercase letters are left in place,
            // because Replace is case-sensitive.
            x.catTarget = thisMap.Length - thisMap.Replace("G", "").Replace("S", "").Replace("T", "").Length;
            // Uses the same length trick for lowercase 'g' only. In "Push Plain" six 'g' cells
            // give goldTarget 6. catTarget there is 0, because that grid has no uppercase G, S or
            // T.
            x.goldTarget = thisMap.Length - thisMap.Replace("g", "").Length;
        });
    }

}
