/*
 * Builds the square game board from level data and keeps it in static grids that the rest of the
 * game reads. BuildLevel turns each character of the level rows into a csSlot (a fixed grid cell)
 * and a csBlock (its contents). It spawns nine copies of each block's floor, item and fire objects
 * in a three-by-three tiling, links every slot to its four neighbours, then records start counts
 * and asks csBlockRendering to draw. The counting helpers and the diagnostic dump scan the same
 * grids, so they only give useful results after BuildLevel has run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class csBlockManager : MonoBehaviour {

    // 2D storage for blocks and slots...
    public static List<List<csBlock>> blocks;
    /// <summary>
    /// Both grids are indexed [row][column], and each inner list holds one row of levelSize
    /// entries. blocks keeps the order in which blocks were created, while slots[r][c].block is
    /// whatever block that slot currently references.
    /// </summary>
    public static List<List<csSlot>> slots;

    // special access lists for edit mode
    public static List<csSlot> slotsFirstRow;
    public static List<csSlot> slotsFirstCol;

    /// <summary>
    /// Rows and columns both equal this value, which BuildLevel takes from the number of level row
    /// strings.
    /// </summary>
    public static int levelSize;  // n rows n cols
    /// <summary>
    /// Width of one cell in world units, set to screenSizeMetres / levelSize, so a five-row level
    /// gives 11 / 5 = 2.2.
    /// </summary>
    public static float blockSize;
    public static Vector3 scale;
    /// <summary>
    /// Distance from the board centre to the centre of an edge cell. For five cells of 2.2 it is 4
    /// * 0.5 * 2.2 = 4.4. The offset (-4.4, 4.4) then puts cell (0,0) at the top-left and cell
    /// (4,4) at (4.4, -4.4), which centres the grid on the origin.
    /// </summary>
    public static float halfBoard;

    public static csLevelData levelData;
    public const float screenSizeMetres = 11f;

    /// <summary>
    /// Returns early when no level has been built or the first block never received its object
    /// lists. Otherwise it queues the children of the shared slidables container for destruction
    /// with Unity's Destroy, which takes effect at the end of the frame.
    /// </summary>
    public static void ClearLevel() {
        if (blocks == null || blocks.Count == 0 || blocks[0][0].goFloors == null)
            return;
        Debug.Log("Slidables Childs: " + csBoard.goSlidables.transform.childCount.ToString());
        for (int i = 0; i < csBoard.goSlidables.transform.childCount; i++) {
            Destroy(csBoard.goSlidables.transform.GetChild(0).gameObject);
        }
        foreach (Transform child in csBoard.goSlidables.transform) {
            Destroy(child.gameObject);
        }
        Debug.Log("Slidables2 Childs: " + csBoard.goSlidables.transform.childCount.ToString());
    }

    /// <summary>
    /// Precondition: levelData.blocks holds levelSize strings, each at least levelSize characters
    /// long, with one character per cell. csBoard.goSlidables must already exist, because every
    /// spawned object is parented under it.
    /// </summary>
    public static void BuildLevel(csLevelData levelData) {
        Debug.Log(">>> Build Level");

        // How big is this level
        levelSize = levelData.blocks.Count;
        blockSize = screenSizeMetres / levelSize;

        // Init some rendering stuff
        float depthOffset = csBlockRendering.Ortho ? 1.2523365f : 1f;
        // In orthographic mode the object scale gets an extra factor, while in perspective mode it
        // stays at blockSize.
        scale = new Vector3(blockSize * depthOffset, blockSize * depthOffset, blockSize * depthOffset);
        halfBoard = (levelSize - 1) * 0.5f * blockSize;

        // Just to make it easier on the eyes
        int boardSize = levelSize;

        // Calc the target block position
        Vector3 posTarget = new Vector3(-halfBoard, halfBoard);

        // Initialise our datastructures
        // Load the block prefab
        GameObject goBlockBase = Resources.Load<GameObject>("Block");
        GameObject goItemFireBase = Resources.Load<GameObject>("Prefabs/ItemFire");


        blocks = new List<List<csBlock>>();
        slots = new List<List<csSlot>>();

        // Move this away so that the back bg is visible
        float backOffset = .1f;

        // The nine offsets form a three-by-three grid of board copies, each one screen width apart
        // to the right (x of 0, 11 or 22) and downward (y of 0, -11 or -22). Offset 0 is the board
        // itself, and every block object is spawned once per offset.
        csBlockRendering.quadrantCount = 9;
        csBlockRendering.quadrantOffsets = new List<Vector3>() { // Helps with tidying up later
            new Vector3(0,0),
            new Vector3(0,screenSizeMetres*-1,0),
            new Vector3(0,screenSizeMetres*-2,0),
            new Vector3(screenSizeMetres,0,0),
            new Vector3(screenSizeMetres,screenSizeMetres*-1,0),
            new Vector3(screenSizeMetres,screenSizeMetres*-2,0),
            new Vector3(screenSizeMetres*2,0,0),
            new Vector3(screenSizeMetres*2,screenSizeMetres*-1,0),
            new Vector3(screenSizeMetres*2,screenSizeMetres*-2,0)
        };

        for (int ir = 0; ir < boardSize; ir++) {
            blocks.Add(new List<csBlock>());
            slots.Add(new List<csSlot>());
            for (int ic = 0; ic < boardSize; ic++) {
                // In orthographic mode, cells further down and to the right sit further forward in
                // z, so cell (2,3) is at -0.5 and sprites overlap in a fixed order. Perspective
                // mode keeps z at 0.
                float pz = csBlockRendering.Ortho ? (-ir - ic) * backOffset : 0;

                // Create our Slot and Block
                // Main board objects:
                Vector3 pos = new Vector3(ic * blockSize, -ir * blockSize, pz);
                // New way for maintaining grid/block spacing
                csSlot s = new csSlot() {
                    r = ir,
                    c = ic,
                    pos1 = pos + posTarget,
                    pos2 = pos + new Vector3(0, 0, -blockSize) + posTarget,
                };
                slots[slots.Count - 1].Add(s);
                // The cell's letter is the character at this column, with 'N' turned into a space
                // before the type lookup.
                csBlock block = new csBlock() { letter = levelData.blocks[ir].Substring(ic, 1).Replace('N', ' '), slot = s, _bNeedsReRendering = true, _bNeedsUpdating = true };
                blocks[blocks.Count - 1].Add(block);
                s.block = block;

                block.goFloors = new List<GameObject>();
                block.goItems = new List<GameObject>();
                block.goItemFires = new List<GameObject>();

                // Each cell gets 27 objects this way, so a five-row level produces 25 cells and
                // 675 objects.
                for (int i = 0; i < csBlockRendering.quadrantCount; i++) {
                    // Instantiate the block prefab and set up its data
                    GameObject go = Instantiate(goBlockBase);
                    go.name = "bl_" + s.r.ToString() + "-" + s.c.ToString() + " q" + i.ToString() + " floor";
                    go.transform.parent = csBoard.goSlidables.transform;
                    go.transform.localPosition = s.pos1 + csBlockRendering.quadrantOffsets[i];
                    go.transform.localScale = scale;
                    block.goFloors.Add(go);

                    // Instantiate a slidable to the board
                    go = Instantiate(goBlockBase);
                    go.name = "bl_" + s.r.ToString() + "-" + s.c.ToString() + " q" + i.ToString() + " item";
                    go.transform.parent = csBoard.goSlidables.transform;
                    go.transform.localPosition = s.pos2 + csBlockRendering.quadrantOffsets[i];
                    go.transform.localScale = scale;
                    block.goItems.Add(go);

                    // Instantiate the item fire
                    go = Instantiate(goItemFireBase);
                    go.name = "bl_" + s.r.ToString() + "-" + s.c.ToString() + " q" + i.ToString() + " itemFire";
                    go.transform.parent = csBoard.goSlidables.transform;
                    go.transform.localPosition = s.pos2 + csBlockRendering.quadrantOffsets[i];
                    go.transform.localScale = scale;
                    block.goItemFires.Add(go);
                    // Fire objects start inactive, and RenderBlock switches them on while the item
                    // status is "Burning".
                    go.SetActive(false);
                }
                // Aquire from the data we were given
                csBlockTypeData blockType = csStatics.GetBlockTypeFromLetter(block.letter);

                // A bad letter is only logged, and the block still receives the lookup result
                // through SetFloorAndItemType.
                if (blockType == null) {
                    Debug.LogError("Bad level data: " + block.letter);
                }

                // Finaly set the block type so we can pull in some details
                block.SetFloorAndItemType(blockType);

            }
        }
        // Cache neighboring slots for speedy access
        for (int ir = 0; ir < levelSize; ir++) {
            for (int ic = 0; ic < levelSize; ic++) {
                csSlot s = slots[ir][ic];

                // This runs as a second pass because a slot's neighbours in the next row or column
                // don't exist until the whole grid is built. Indices pass through
                // csHelpers.constrainWrapBc before the lookup.
                s.neighUp = slots[csHelpers.constrainWrapBc(ir - 1)][ic];
                s.neighRight = slots[ir][csHelpers.constrainWrapBc(ic + 1)];
                s.neighDown = slots[csHelpers.constrainWrapBc(ir + 1)][ic];
                s.neighLeft = slots[ir][csHelpers.constrainWrapBc(ic - 1)];
                // The list keeps up, right, down, left order.
                s.neighs = new List<csSlot> { s.neighUp, s.neighRight, s.neighDown, s.neighLeft };
            }
        }

        // Top row and left column, collected for edit-mode access.
        slotsFirstRow = new List<csSlot>();
        slotsFirstCol = new List<csSlot>();
        for (int i = 0; i < levelSize; i++) {
            slotsFirstRow.Add(slots[0][i]);
            slotsFirstCol.Add(slots[i][0]);
        }

        // Set locals
        csCurrentLevel._Count_Trees = csBlockManager.GetCount_ByItemType(csStatics.blockTypeNames.Tree);
        // These counts read each block's item type, so they have to come after SetFloorAndItemType
        // has run for every cell. The laser flag is only raised when shooters exist.
        csCurrentLevel._Count_StartMonsters = csBlockManager.GetCount_ByRole(csStatics.blockTypeRoles.Animal, true);
        csCurrentLevel._Count_StartShooters = csBlockManager.GetCount_ByItemType(csStatics.blockTypeNames.Shooter);
        if (csCurrentLevel._Count_StartShooters > 0)
            csBlockInteractions.Need_UpdateLasers = true;

        // This is raised on every build, whatever the level contains.
        csBlockInteractions.Need_CheckWaterPairs = true;

        // Make sure all the blocks are drawn...
        csBlockRendering.RenderBlocks();

    }

    /// <summary>
    /// Scans each slot's current block and counts the items of the given type. It returns 0 when
    /// levelSize is 0.
    /// </summary>
    public static int GetCount_ByItemType(csStatics.blockTypeNames btn) {
        int count = 0;
        for (int ir = 0; ir < levelSize; ir++) {
            for (int ic = 0; ic < levelSize; ic++) {
                if (slots[ir][ic].block.item.blockTypeName == btn)
                    count++;
            }
        }
        return count;
    }

    /// <summary>
    /// With killsOnTouchOnly false it counts every item of the role. With true it counts only items
    /// whose killsOnTouch is set, which is how BuildLevel counts starting monsters.
    /// </summary>
    public static int GetCount_ByRole(csStatics.blockTypeRoles btr, bool killsOnTouchOnly = false) {
        int count = 0;
        for (int ir = 0; ir < levelSize; ir++) {
            for (int ic = 0; ic < levelSize; ic++) {
                csBlock b = slots[ir][ic].block;
                if (b.item.role == btr)
                    if (!killsOnTouchOnly || b.item.killsOnTouch) count++;
            }
        }
        return count;
    }
    /// <summary>
    /// Counts Gold items plus items carrying a cat, so an item that is Gold and also has
    /// containsCat is counted twice.
    /// </summary>
    public static int GetCount_CatsAndGold() {
        int count = GetCount_ByItemType(csStatics.blockTypeNames.Gold);
        for (int ir = 0; ir < levelSize; ir++) {
            for (int ic = 0; ic < levelSize; ic++) {
                if (slots[ir][ic].block.item.containsCat)
                    count++;
            }
        }
        Debug.Log("CAG: "+count);
        return count;
    }

    /// <summary>
    /// Logs three levelSize-by-levelSize text grids, then the girl's cell. The grids are item type
    /// names read from blocks, and letters and heights read through slots. Spaces become
    /// underscores so blank cells stay visible.
    /// </summary>
    public static void Diagnostic_DescribeBoard() {
        csSlot s;
        csBlock block;
        string output = "-Blocks:\n";
        for (int row = 0; row < levelSize; row++) {
            for (int col = 0; col < levelSize; col++) {
                block = blocks[row][col];
                output += block.item.blockTypeName;
            }
            output += "\n";
        }

        output += "-Slots:\n";
        for (int row = 0; row < levelSize; row++) {
            for (int col = 0; col < levelSize; col++) {
                s = slots[row][col];
                output += s.block.letter;
            }
            output += "\n";
        }
        output += "-Heights:\n";
        for (int row = 0; row < levelSize; row++) {
            for (int col = 0; col < levelSize; col++) {
                s = slots[row][col];
                output += s.block.item.height;
            }
            output += "\n";
        }
        output += "-Girl:\n";
        s = slots[csGirl.r][csGirl.c];
        output += s.r + "," + s.c + "," + s.block.letter + "," + s.block.item.height;

        Debug.Log(output.Replace(' ', '_'));
    }

    internal static void ClearScreenEffects() {
    }
}

/// <summary>
/// One fixed cell of the board, holding its row and column, its floor and item positions, its
/// cached neighbours and the block now occupying it.
/// </summary>
public class csSlot {
    public int r {
        get;
        set;
    }
    public int c {
        get;
        set;
    }
    public csSlot neighUp;
    public csSlot neighRight;
    public csSlot neighDown;
    public csSlot neighLeft;
    public List<csSlot> neighs; // Stores the above four


    /// <summary>
    /// Floor position in the board's local space, already shifted so the grid is centred on the
    /// origin.
    /// </summary>
    public Vector3 pos1 {
        get;
        set;
    }
    /// <summary>
    /// Set by BuildLevel to pos1 moved one cell toward the camera along -z. Items, fires and laser
    /// ends are placed here.
    /// </summary>
    public Vector3 pos2 {
        get;
        set;
    }

    public csBlock block;		// What occupies this slot (this is like a slideable)
}
