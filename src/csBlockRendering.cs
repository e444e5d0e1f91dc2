/*
 * Draws the board that csBlockManager builds and keeps each cell's nine quadrant copies in step.
 * RenderBlocks walks the grid and calls RenderBlock only for blocks flagged _bNeedsUpdating or
 * _bNeedsReRendering. RenderBlock either swaps sprites (orthographic) or reloads prefabs when a
 * floor or item type changes, then applies per-type animation such as shrinking ice, sand depth
 * and trap jaws. Lasers are rebuilt from each block's LaserStatus into pooled GameObjects, with
 * copies for the other eight quadrants. The remaining methods spawn short visual effects for other
 * code to trigger.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;

public class csBlockRendering : MonoBehaviour {
    /// <summary>
    /// Set by csBlockManager.BuildLevel. Every per-block loop here assumes each block's object
    /// lists hold this many entries.
    /// </summary>
    public static int quadrantCount;
    public static List<Vector3> quadrantOffsets;   // Helps with tidying up later

    /// <summary>
    /// True selects the sprite path in RenderBlock, and false selects the 3D prefab path.
    /// </summary>
    public static bool Ortho;
    /// <summary>
    /// Pool of beam objects for the main board. Entries are hidden and reused between passes rather
    /// than destroyed.
    /// </summary>
    public static List<GameObject> goLasers;
    /// <summary>
    /// Second pool, holding the copies of active beams shifted into quadrants 1 to 8.
    /// </summary>
    public static List<GameObject> goLasersQuadrants;
    /// <summary>
    /// RenderBlocks only redraws lasers while this is true, and RenderLasers clears it when done.
    /// </summary>
    public static bool NeedRenderLasers = false;

    public static void Initialise()   // called by playArea start
    {
        ClearObjectPools();
    }

    /// <summary>
    /// Replaces both pools with empty lists. Objects in the old lists are not destroyed here.
    /// </summary>
    public static void ClearObjectPools()   // called by level die
    {
        goLasers = new List<GameObject>();
        goLasersQuadrants = new List<GameObject>();
    }

    // Rendering often depends on mouting information so it is done from a common point
    public static void RenderBlocks() {
        // Does nothing outside the Playing and Editor panel states, so flags set in the meantime
        // stay pending until one of those states is reached.
        if (csPanelManager.panelState != csPanelManager.PanelStates.Playing && csPanelManager.panelState != csPanelManager.PanelStates.Editor)
            return;
        int rndCount = 0;

        for (int ir = 0; ir < csBlockManager.levelSize; ir++) {
            for (int ic = 0; ic < csBlockManager.levelSize; ic++) {
                csBlock block = csBlockManager.blocks[ir][ic];

                // Blocks with neither flag are skipped. Because RenderBlock resets the flags, each
                // change costs one redraw unless the block keeps animating.
                if (block._bNeedsUpdating || block._bNeedsReRendering) {
                    RenderBlock(block);
                    ++rndCount;
                }
            }
        }
        Update_PlayerBlock(true);  // bShowPlayerRubble
        if (NeedRenderLasers)
            RenderLasers();
    }

    /// <summary>
    /// Clears _bNeedsUpdating up front. The counter branch below sets it again, so animated items
    /// are redrawn on every RenderBlocks pass until their counter reaches zero. Only the 3D branch
    /// clears _bNeedsReRendering.
    /// </summary>
    public static void RenderBlock(csBlock block) {
        block._bNeedsUpdating = false;
        bool bShowBurningFX = block.item.status == "Burning" ? true : false;
        // Sprites are loaded by name on each call, such as "Images/Blocks/Floor_" plus the floor
        // type. An Empty item passes a null sprite, which clears the item renderers.
        if (csBlockRendering.Ortho) {
            Sprite spFloor = null, spItem = null;
            // Calc Images
            spFloor = Resources.Load<Sprite>("Images/Blocks/Floor_" + block.floor.blockTypeName);
            if (block.item.blockTypeName != csStatics.blockTypeNames.Empty) {
                spItem = Resources.Load<Sprite>("Images/Blocks/" + block.item.role + "_" + block.item.blockTypeName);
            }
            UpdateSprites(block, spFloor, spItem);
        } else {
            // Loading floor once from prefab (if necessary)
            if (block.lastRenderedFloorName != block.floor.blockTypeName.ToString()) {
                // Comparing against the stored name means the prefab is only swapped when the
                // floor type changes. The name is stored before the load, so a missing prefab is
                // logged once rather than on every redraw.
                block.lastRenderedFloorName = block.floor.blockTypeName.ToString();
                GameObject goFloor = Resources.Load<GameObject>("Prefabs/Blocks/" + block.lastRenderedFloorName);
                if (goFloor == null) {
                    // No matching prefab
                    Debug.LogError("Missing prefab: " + block.lastRenderedFloorName);
                } else {
                    for (int i = 0; i < csBlockRendering.quadrantCount; i++) {
                        csHelpers.DestroyChildren(block.goFloors[i]);
                        Instantiate(goFloor, block.goFloors[i].transform);
                    }
                }
            }
            // The floor prefab needs at least nine pieces under its first child's first child. For
            // each threshold above the current counter, piece i moves 0.4 further along z from
            // where it already sits. With a counter of 32 that moves pieces 1, 3, 6, 7 and 8.
            if (block.floor.blockTypeName == csStatics.blockTypeNames.Space_Crumbly && block.floor.floorCounter > 0f) {
                var crumppleStates = new List<int>() { 20, 60, 30, 35, 25, 30, 45, 40, 55 };
                for (int i = 0; i < 9; i++) {
                    // Crum: 20, 60, 30, 35, 25, 30, 45, 40, 55
                    if (block.floor.floorCounter < crumppleStates[i]) {
                        block.goFloors.ForEach(x => {
                            var t = x.transform.GetChild(0).GetChild(0).transform.GetChild(i);
                            var pos = t.transform.position;
                            pos.z += 0.4f;
                            t.transform.position = pos;
                        });
                    }
                }
            }

            // Loading item once from prefab (if necessary)
            if (block.lastRenderedItemName != block.item.blockTypeName.ToString()) {
                // Scale is reset to full size before the new item is spawned, because ice and sand
                // rendering shrink the item holders and the new item would otherwise inherit that
                // scale.
                Render_BlockSize(block, 1);
                block.lastRenderedItemName = block.item.blockTypeName.ToString();
                string prefabGroup = "Prefabs/";
                // Power items load from Prefabs/Powers/, and every other item loads from
                // Prefabs/Blocks/.
                if (block.item.role == csStatics.blockTypeRoles.Power)
                    prefabGroup += "Powers/";
                else
                    prefabGroup += "Blocks/";
                GameObject goItem = Resources.Load<GameObject>(prefabGroup + block.lastRenderedItemName);
                if (goItem == null) {
                    // No matching prefab
                    Debug.LogError("Missing prefab: " + block.lastRenderedItemName);
                } else {
                    for (int i = 0; i < csBlockRendering.quadrantCount; i++) {
                        csHelpers.DestroyChildren(block.goItems[i]);
                        Instantiate(goItem, block.goItems[i].transform);
                    }

                }
            }
            // Every quadrant copy shows or hides its fire object on each call.
            for (int i = 0; i < csBlockRendering.quadrantCount; i++) {
                // Render burning status
                block.goItemFires[i].SetActive(bShowBurningFX);
            }
            // Render interactable rendering (ignores burning by default priority)
            if (block.item._iItemCounter > 0) {
                // Flags set for animators
                block._bNeedsUpdating = true;

                // Ice scales uniformly with counter / 250, capped at 1, so a counter of 125 gives
                // half size. A defusing trap uses 1 - counter / 20, so a counter of 5 gives 0.75.
                // Sand scales only its depth, by height / 2.
                switch (block.item.blockTypeName) {
                    case csStatics.blockTypeNames.IceCube:
                        Render_BlockSize(block, (block.item._iItemCounter / 250f));
                        break;
                    case csStatics.blockTypeNames.Trap:
                        float amt;
                        switch (block.item.status) {
                            case "Defusing":
                                amt = 1 - block.item._iItemCounter / 20f;
                                Render_Trap(block, amt);
                                break;
                            case "Defused":
                                Render_Trap(block, 1);
                                break;
                            case "KillBear":
                            case "KillWolf":
                            case "KillBull":
                            case "KillSpider":
                            case "KillHatchling":
                                Render_Trap(block, 1);
                                break;
                        }
                        break;
                    case csStatics.blockTypeNames.Sand:
                        Render_BlockHeight(block, (block.item.height / 2f));
                        break;
                    default:
                        break;
                }
            }
            // Re-init re-rendering dependent items
            if (block._bNeedsReRendering) {
                // Mine and bomb prefabs carry their own render components. Each quadrant copy's
                // component is asked to redraw from the block's state.
                switch (block.item.blockTypeName) {
                    case csStatics.blockTypeNames.Mine:
                        foreach (var go in block.goItems)
                            go.GetComponentInChildren<csRender_Mine>().Render(block);
                        break;
                    case csStatics.blockTypeNames.Bomb:
                        foreach (var go in block.goItems)
                            go.GetComponentInChildren<csRender_Bomb>().Render(block);
                        break;
                }
                block._bNeedsReRendering = false;
            }
        }
    }

    /// <summary>
    /// Puts a text label on quadrant index 4 of each cell, which is the centre of the
    /// three-by-three tiling. The label object is created on first use and reused afterwards. It
    /// shows the first three characters of the item type name, then the slot's row-column, then
    /// containsCat. A type name shorter than three characters makes Substring throw.
    /// </summary>
    public static void UpdateDebugLabels() {
        for (int row = 0; row < csBlockManager.levelSize; row++) {
            for (int col = 0; col < csBlockManager.levelSize; col++) {
                var block = csBlockManager.slots[row][col].block;
                TMP_Text s = block.goItems[4].transform.GetComponentInChildren<TMP_Text>();
                if (s == null) {
                    GameObject go = new GameObject();
                    go.transform.SetParent(block.goItems[4].transform);
                    go.transform.localPosition = Vector3.zero;
                    s = go.AddComponent<TextMeshPro>();
                    s = go.transform.GetComponentInChildren<TMP_Text>();
                    s.fontSize = 4f;
                    s.rectTransform.sizeDelta = new Vector2(3f, 3f);
                    s.alignment = TextAlignmentOptions.Center;
                    var pos = s.transform.localPosition;
                    pos.z = -1.1f;
                    s.transform.localPosition = pos;
                }

                string str = "";
                str += block.item.blockTypeName.ToString().Substring(0, 3);
                str += "\r\n" + block.slot.r + "-" + block.slot.c;
                str += "\r\n" + block.item.containsCat;
                s.text = str;
            }
        }

    }

    // Renders the trap with an angle amount (between 0 and 1)
    public static void Render_Trap(csBlock block, float angAmt) {
        // Start and end rotations
        Quaternion rotStart1 = Quaternion.AngleAxis(-180, Vector3.up);
        Quaternion rotStart2 = Quaternion.AngleAxis(180, Vector3.up);
        Quaternion rotEnd1 = Quaternion.AngleAxis(-110, Vector3.up);
        Quaternion rotEnd2 = Quaternion.AngleAxis(110, Vector3.up);
        // Rotations are set in world space on the first two children of each item prefab's first
        // child. An angAmt of 0 gives -180 and 180 degrees about the up axis, and 1 gives -110 and
        // 110.
        for (int i = 0; i < csBlockRendering.quadrantCount; i++) {
            Transform jaws1 = block.goItems[i].transform.GetChild(0).transform.GetChild(0);
            Transform jaws2 = block.goItems[i].transform.GetChild(0).transform.GetChild(1);

            // Render!
            jaws1.rotation = Quaternion.Lerp(rotStart1, rotEnd1, angAmt);
            jaws2.rotation = Quaternion.Lerp(rotStart2, rotEnd2, angAmt);
        }
    }


    // probably want to make this 3d later to give it the affect of sinking, transparolis...
    public static void Render_BlockHeight(csBlock block, float height) {

        // Width and height stay at blockSize and only the depth is scaled. For example, height 0.5
        // with blockSize 2.2 gives a depth of 1.1.
        height = Mathf.Min(height, 1);  // so it can't get higher than 1

        float hgt = height * csBlockManager.blockSize; // ie. 0 to 1

        for (int i = 0; i < csBlockRendering.quadrantCount; i++) {
            block.goItems[i].transform.localScale
                = new Vector3(csBlockManager.blockSize, csBlockManager.blockSize, hgt);
        }
    }

    /// <summary>
    /// Applies a uniform scale of size * blockSize, capped at full size. Unlike BuildLevel's
    /// initial scale, it applies no orthographic factor.
    /// </summary>
    public static void Render_BlockSize(csBlock block, float size) {
        size = Mathf.Min(size, 1);  // so it can't get higher than 1

        float scale = size * csBlockManager.blockSize; // ie. 0 to 1

        for (int i = 0; i < csBlockRendering.quadrantCount; i++) {
            block.goItems[i].transform.localScale
                = new Vector3(scale, scale, scale);
        }
    }

    public static void Render_BlockSink(csBlock block, float height) {
    }

    /// <summary>
    /// Assigns the same floor and item sprites to all quadrant copies.
    /// </summary>
    public static void UpdateSprites(csBlock block, Sprite sp1, Sprite sp2) {
        for (int i = 0; i < csBlockRendering.quadrantCount; i++) {
            block.goFloors[i].GetComponent<SpriteRenderer>().sprite = sp1;
            block.goItems[i].GetComponent<SpriteRenderer>().sprite = sp2;
        }
    }
    /// <summary>
    /// Has no effect in 3D mode. In sprite mode it sets alpha to 1 or 0.5, and reading .material
    /// gives each renderer its own material instance. The block is also flagged for the next
    /// RenderBlocks pass.
    /// </summary>
    public static void UpdateSpriteOpacity(csBlock block, bool bOn) {
        if (!csBlockRendering.Ortho) return;

        float opacity = bOn ? 1 : 0.5f;
        for (int i = 0; i < csBlockRendering.quadrantCount; i++) {
            block.goItems[i].GetComponent<SpriteRenderer>().material.SetColor("_Color", new Color(1f, 1f, 1f, opacity));
        }
        block._bNeedsUpdating = true;
    }

    public void updateMcToBlank(csBlock block) {

    }

    public static void Update_PullBlock(csBlock block, bool bOn) {
        UpdateSpriteOpacity(block, bOn);
    }
    /// <summary>
    /// Toggles the pose objects only when animModel differs from the last applied model, then
    /// records the new one, so repeated calls leave the poses alone.
    /// </summary>
    public static void Update_PlayerBlock(bool bShowPlayer = true) {
        if (csGirl.animModel != csGirl.prevAnimModel) {
            switch (csGirl.animModel) {
                case csGirl.animModels.Stand:
                    csGirl.goPosePush.SetActive(false);
                    csGirl.goPoseStand.SetActive(true);
                    break;
                case csGirl.animModels.Grab:
                    csGirl.goPosePush.SetActive(true);
                    csGirl.goPoseStand.SetActive(false);
                    break;
            }
            csGirl.prevAnimModel = csGirl.animModel;
        }
    }

    /// <summary>
    /// Collects runs of consecutive laser cells first, then places one stretched beam per run.
    /// </summary>
    public static void RenderLasers() {
        List<DrawableLaser> lasers = new List<DrawableLaser>();
        DrawableLaser current = null;

        //THIS IS WHERE LASER RENDERING REALLY STARTS!
        // check all columns... push vertical drawables
        for (int c = 0; c < csBlockManager.levelSize; c++) {
            // Columns are scanned top to bottom. A run opens at the first Vert or Both cell,
            // extends through following flagged cells, and closes at the next unflagged cell or at
            // the column end. For example, rows 1 to 3 flagged and row 4 unflagged give one run
            // from row 1 to row 3.
            for (int r = 0; r < csBlockManager.levelSize; r++) {
                var b = csBlockManager.blocks[r][c];
                if (b.LaserStatus == csBlock.LaserStatuses.Vert ||
                    b.LaserStatus == csBlock.LaserStatuses.Both) {

                    if (current == null) {
                        current = new DrawableLaser();
                        current.start = b;
                        current.end = b;
                        current.dir = 3;
                    } else {
                        current.end = b;
                    }
                } else {
                    if (current != null) {
                        lasers.Add(current);
                        current = null;
                    }
                }

            }
            if (current != null) {
                lasers.Add(current);
                current = null;
            }
        }

        // check all rows... push horiz drawables
        current = null;
        // Same scan along rows, left to right, so a Both cell can belong to both a vertical and a
        // horizontal run.
        for (int r = 0; r < csBlockManager.levelSize; r++) {
            // check all columns...
            for (int c = 0; c < csBlockManager.levelSize; c++) {
                var b = csBlockManager.blocks[r][c];
                if (b.LaserStatus == csBlock.LaserStatuses.Horiz ||
                    b.LaserStatus == csBlock.LaserStatuses.Both) {

                    if (current == null) {
                        current = new DrawableLaser();
                        current.start = b;
                        current.end = b;
                        current.dir = 2;
                    } else {
                        current.end = b;
                    }
                } else {
                    if (current != null) {
                        lasers.Add(current);
                        current = null;
                    }
                }

            }
            if (current != null) {
                lasers.Add(current);
                current = null;
            }
        }



        // hide lasers 
        goLasers.ForEach(x => {
            x.SetActive(false);
        });
        // All pooled beams were hidden just above. Each run now reuses the first inactive beam or
        // spawns a new one. The check uses activeInHierarchy, so a beam under an inactive parent
        // also counts as free.
        foreach(var laser in lasers) {
            var l = goLasers.FirstOrDefault(g => !g.activeInHierarchy);
            if (l == null) {
                l = GameObject.Instantiate(
                Resources.Load<GameObject>("Prefabs/Laser"),
                csBoard.goSlidables.transform);
                goLasers.Add(l);
            }
            l.SetActive(true);

            var s = laser.start.slot.pos2;
            var e = laser.end.slot.pos2;
            var mS = csHelpers.GetNeighbouringMirrors(laser.start);
            var mE = csHelpers.GetNeighbouringMirrors(laser.end);

            // Where csHelpers.GetNeighbouringMirrors flags an entry beside an end, that end
            // extends half a cell. Horizontally, index 3 at the start moves it toward -x and index
            // 1 at the end moves it toward +x. Vertically, index 0 moves the start up and index 2
            // moves the end down.
            if (laser.dir == 2) { //horiz
                if (mS[3])
                    s.x -= csBlockManager.blockSize * .5f;
                
                if (mE[1])
                    e.x += csBlockManager.blockSize * .5f;
                
            } else {
                if (mS[0])
                    s.y += csBlockManager.blockSize * .5f;
                
                if (mE[2])
                    e.y -= csBlockManager.blockSize * .5f;
            }

            // Calc mid point
            Vector3 br = (s + e) * .5f;
            // The beam sits midway between the ends and is pulled 0.75 cells toward the camera.
            br.z -= csBlockManager.blockSize * .75f;
            l.transform.localPosition = br;

            // Adding one cell covers the outer halves of the end cells. Three horizontal cells of
            // 2.2 have ends 4.4 apart, which gives a beam 6.6 long.
            var dist = Vector3.Distance(s, e);
            dist = dist + csBlockManager.blockSize;
            l.transform.localScale = new Vector3(
                csBlockManager.blockSize * .2f,
                dist,
                csBlockManager.blockSize * .2f
            );

            // The beam's length lies on its local y axis, so horizontal runs are turned 90 degrees
            // about z.
            if (laser.dir == 2) {
                l.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
            } else {
                l.transform.rotation = Quaternion.AngleAxis(0, Vector3.forward);
            }
        }

        // hide lasers quadrants...
        goLasersQuadrants.ForEach(x => {
            x.SetActive(false);
        });
        // show lasers quadrants...
        for (int q = 0; q < csBlockRendering.quadrantCount; ++q) {
            // Quadrant 0 is skipped because the main beams already sit there at zero offset. Each
            // of the other eight quadrants gets a shifted copy of every active main beam, taken
            // from the second pool.
            if (q != 0) {
                goLasers.ForEach(gl => {
                    if (gl.activeInHierarchy) {
                        var l = goLasersQuadrants.FirstOrDefault(g => !g.activeInHierarchy);
                        if (l == null) {
                            l = GameObject.Instantiate(
                            Resources.Load<GameObject>("Prefabs/Laser"),
                            csBoard.goSlidables.transform);
                            goLasersQuadrants.Add(l);
                        }
                        l.SetActive(true);
                        l.transform.localScale = gl.transform.localScale;
                        l.transform.rotation = gl.transform.rotation;
                        l.transform.localPosition = gl.transform.localPosition + csBlockRendering.quadrantOffsets[q];
                    }
                });
            }
        }
        NeedRenderLasers = false;
    }

    /// <summary>
    /// Coroutine that shows a whoosh just in front of the girl for 0.1 seconds. The rotation is 90
    /// - dir * 90 degrees, so dir 0 gives 90, dir 1 gives 0 and dir 2 gives -90.
    /// </summary>
    public static IEnumerator ShowShiftWhoosh(Vector3 pos, int dir) {
        GameObject goWhoosh = Instantiate(Resources.Load<GameObject>("Prefabs/ShiftWhoosh"));
        goWhoosh.transform.position = csGirl.go.transform.position + new Vector3(0, 0, -1);

        goWhoosh.transform.rotation = Quaternion.Euler(0, 0, 90 - dir * 90);

        yield return new WaitForSeconds(.1f);
        Destroy(goWhoosh);
    }

    /// <summary>
    /// Coroutine running 140 frames. The spiral follows the girl and turns 10 degrees clockwise
    /// each frame. It fades in over the first 40 frames (alpha i / 40) and fades out after frame
    /// 100, so frame 120 gives 20 / 40 = 0.5. It is destroyed when the loop ends.
    /// </summary>
    public static IEnumerator ShowSpiralWhoosh(Vector3 pos) {
        GameObject goWhoosh = Instantiate(Resources.Load<GameObject>("Prefabs/SpiralWhoosh"));
        var mat = goWhoosh.GetComponent<SpriteRenderer>().material;
        for (int i = 0; i < 140; ++i) {
            goWhoosh.transform.position = csGirl.go.transform.position + new Vector3(0, 0, -1.5f);
            goWhoosh.transform.Rotate(Vector3.forward, -10f);
            if (i < 40)
                mat.color = new Color(1f, 1f, 1f, (i * 1f) / 40);
            else if (i > 100)
                mat.color = new Color(1f, 1f, 1f, (140 - i * 1f) / 40);
            yield return 0;
        }

        Destroy(goWhoosh);
    }

    /// <summary>
    /// Spawns at the given world position with 0.7 scale, and the object is not destroyed here.
    /// </summary>
    public static void ShowRubbleEffect(Vector3 pos) {
        GameObject goRubble = Instantiate(Resources.Load<GameObject>("Prefabs/RubbleEffect"));
        goRubble.transform.position = pos;
        goRubble.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
    }
    public static void ShowSplinterEffect(Vector3 pos) {
        GameObject goSplinter = Instantiate(Resources.Load<GameObject>("Prefabs/SplinterEffect"));
        goSplinter.transform.position = pos;
        goSplinter.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
    }
}

/// <summary>
/// One straight beam between the first and last block of a run. dir is 2 for horizontal and 3 for
/// vertical, as RenderLasers sets it.
/// </summary>
public class DrawableLaser {
    public csBlock start;
    public csBlock end;
    public int dir;
}
