/*
 * Moves the board's mobile items each turn and handles creature side effects. ProcessBoard_Delayed
 * moves items that act on their own, and AfterGirlMoves moves those that act with the player. Each
 * first clears every item's hasAlreadyMoved flag and then sweeps the grid row by row. Move picks a
 * destination from the item's move name, filtering candidates through WouldThisWantToMoveHere, and
 * tags the item so it is not moved twice in one sweep. The other methods release cats from trees
 * once the starting monsters are dead, find flammable neighbours for fire, and mark confined items
 * as trapped.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// actions
public class csAgentManager : MonoBehaviour {
    public static int iShooterCheckDelay = 0;

    public static void ProcessBoard_Delayed() {
        int r, c;

        for (r = 0; r < csBlockManager.levelSize; r++)
        for (c = 0; c < csBlockManager.levelSize; c++) {
            // Clearing comes first because an item moved right or down lands in a cell the sweep
            // has not reached yet, and only the flag stops it moving again.
            csBlockManager.blocks[r][c].item.hasAlreadyMoved = false;
        }

        csBlock blThis;
        for (r = 0; r < csBlockManager.levelSize; r++)
        for (c = 0; c < csBlockManager.levelSize; c++) {
            blThis = csBlockManager.blocks[r][c];
            if (blThis.item.move != "" && !blThis.item.hasAlreadyMoved && !blThis.item.frozen &&
                !blThis.item.movesWhenYouDo) {
                Move(blThis);
            }
        }

        // Confinement is checked only when csBlockInteractions has raised this flag, and the flag
        // is cleared after one check.
        if (csBlockInteractions.Need_AnimalConfinements) {
            CheckBearConfinements();
            csBlockInteractions.Need_AnimalConfinements = false;
        }
    }

    public static void ProcessBoard() {
        for (var r = 0; r < csBlockManager.levelSize; r++)
        for (var c = 0; c < csBlockManager.levelSize; c++) {
            csBlockManager.blocks[r][c].CounterActions();
        }
    }

    public static void AfterGirlMoves() {
        // While the player is sliding, or has the Slippers power, items that move with the player
        // stay put.
        if (csGirl.isSliding || csPowerManager.HasPassivePower(csPowerManager.PassivePowerNames.Slippers)) {
            return;
        }

        for (var r = 0; r < csBlockManager.levelSize; r++)
        for (var c = 0; c < csBlockManager.levelSize; c++) {
            csBlockManager.blocks[r][c].item.hasAlreadyMoved = false;
        }

        csBlock blThis;
        for (var r = 0; r < csBlockManager.levelSize; r++)
        for (var c = 0; c < csBlockManager.levelSize; c++) {
            blThis = csBlockManager.blocks[r][c];
            if (blThis.item.move != "" && !blThis.item.hasAlreadyMoved && !blThis.item.frozen &&
                blThis.item.movesWhenYouDo) {
                Move(blThis);
            }
        }
    }

    public static void Move(csBlock thisBlock) {
        var bMoved = false;
        var blDestination = thisBlock;
        csBlock blCurr;
        var sThisMove = thisBlock.item.move;

        // With Stealth available, seekers and fleers ignore the player and roam instead.
        if (csPowerManager.GetPassivePowerFromName(csPowerManager.PassivePowerNames.Stealth).available &&
            (sThisMove == "Seek" || sThisMove == "Flee")) {
            sThisMove = "Roam";
        }

        // With CatFood available, a cat that is not on water seeks the player, whatever its own
        // move is.
        if (csPowerManager.GetPassivePowerFromName(csPowerManager.PassivePowerNames.CatFood).available &&
            thisBlock.item.blockTypeName == csStatics.blockTypeNames.Cat &&
            thisBlock.floor.blockTypeName != csStatics.blockTypeNames.Water) {
            sThisMove = "Seek";
        }

        // Fire spreads into the first flammable neighbour, which is tagged so the new fire does
        // not spread again this sweep. bMoved is set even when nothing burns, which tags the
        // fire's own cell.
        if (sThisMove == "Spread") {
            var flammables = PickFlammableNeighbour(thisBlock);
            if (flammables != null && flammables.Any()) {
                flammables[0].SpreadFire();
                flammables[0].item.hasAlreadyMoved = true;
            }

            bMoved = true;
        } else if (sThisMove == "ChargeRotate") {
            // dir is 1-based here, because neighbour index dir - 1 is used.
            blCurr = thisBlock.slot.neighs[thisBlock.item.dir - 1].block;

            if (WouldThisWantToMoveHere(thisBlock, blCurr)) {
                csBlock.MoveItemIntoBlock(thisBlock, blCurr);
                blDestination = blCurr;
            } else {
                // If the cell ahead holds a non-empty, unfixed item, the charger tries a push and
                // steps into the freed cell if it succeeds.
                if (blCurr.item.blockTypeName != csStatics.blockTypeNames.Empty && !blCurr.item.isFixed &&
                    csBlockInteractions.PushBlocks(thisBlock, thisBlock.item.dir, false)) {
                    csBlock.MoveItemIntoBlock(thisBlock, blCurr);
                    blDestination = blCurr;
                    // After a push, the item moved into blCurr, so the rotation below applies to
                    // the moved item, and blCurr is the cell marked as moved for this sweep.
                    thisBlock = blCurr;
                }

                // A blocked charger turns clockwise whether or not the push worked. An unblocked
                // step keeps its direction.
                thisBlock.item.dir = csHelpers.RotateDir_C(thisBlock.item.dir);
            }


            bMoved = true;
        } else {
            var blPossibleDests = new List<csBlock>();

            // fill list
            if (sThisMove == "Knight") {
                for (var i = 0; i < 8; i++) {
                    var d1 = (int)csStatics.arKnightMoves[i].x;
                    var d2 = (int)csStatics.arKnightMoves[i].y;
                    // A knight move goes two links in direction d1 and one in d2. arKnightMoves
                    // supplies the eight pairs that are read.
                    blCurr = thisBlock.slot.neighs[d1].neighs[d1].neighs[d2].block;
                    if (WouldThisWantToMoveHere(thisBlock, blCurr)) {
                        blPossibleDests.Add(blCurr);
                    }
                }
            } else if (sThisMove == "Diagonally") {
                for (var i = 0; i < 4; i++) {
                    var d1 = (int)csStatics.arDiagMoves[i].x;
                    var d2 = (int)csStatics.arDiagMoves[i].y;
                    blCurr = thisBlock.slot.neighs[d1].neighs[d2].block;
                    if (WouldThisWantToMoveHere(thisBlock, blCurr)) {
                        blPossibleDests.Add(blCurr);
                    }
                }
            } else {
                for (var i = 0; i < 4; i++) {
                    blCurr = thisBlock.slot.neighs[i].block;
                    if (WouldThisWantToMoveHere(thisBlock, blCurr)) {
                        blPossibleDests.Add(blCurr);
                    }
                }
            }

            // If no cell is acceptable, the item stays and is not tagged as moved.
            if (blPossibleDests.Count == 0) {
                return;
            }

            // The choice below takes the first qualifying cell, so this random reversal keeps ties
            // from always favouring the same neighbour order.
            if (blPossibleDests.Count > 1 && Random.value > 0.5) {
                blPossibleDests.Reverse();
            }

            // SELECT FINAl dest
            if (sThisMove == "Roam") {
                var i = Random.Range(0, blPossibleDests.Count);

                blDestination = blPossibleDests[i];
                csBlock.MoveItemIntoBlock(thisBlock, blDestination);
                bMoved = true;
            } else if (sThisMove == "Seek" || sThisMove == "Flee" || sThisMove == "Knight" ||
                       sThisMove == "Diagonally") {
                // Seek and Flee need only one axis distance to shrink or grow. From dr = 3 and dc
                // = 2, a cell with dr2 = 2 and dc2 = 3 qualifies for both. Knight accepts an equal
                // distance sum, while Diagonally needs a strictly smaller one. Move names not
                // listed here collect candidates but pick none.
                var dr = csHelpers.getShortestDistance(thisBlock.slot.r, csGirl.r);
                var dc = csHelpers.getShortestDistance(thisBlock.slot.c, csGirl.c);
                for (var i = 0; i < blPossibleDests.Count; i++) {
                    blDestination = blPossibleDests[i];
                    var dr2 = csHelpers.getShortestDistance(blDestination.slot.r, csGirl.r);
                    var dc2 = csHelpers.getShortestDistance(blDestination.slot.c, csGirl.c);

                    if (sThisMove == "Seek") {
                        if (dr2 < dr || dc2 < dc) {
                            csBlock.MoveItemIntoBlock(thisBlock, blDestination);

                            bMoved = true;
                            break;
                        }
                    } else if (sThisMove == "Flee") {
                        if (dr2 > dr || dc2 > dc) {
                            csBlock.MoveItemIntoBlock(thisBlock, blDestination);

                            bMoved = true;
                            break;
                        }
                    } else if (sThisMove == "Knight") {
                        if (dr2 + dc2 <= dr + dc) {
                            csBlock.MoveItemIntoBlock(thisBlock, blDestination);
                            bMoved = true;
                            break;
                        }
                    } else if (sThisMove == "Diagonally") {
                        if (dr2 + dc2 < dr + dc) {
                            csBlock.MoveItemIntoBlock(thisBlock, blDestination);
                            bMoved = true;
                            break;
                        }
                    }
                }
            }

            // set direction
            blDestination.item.dir = csHelpers.getDirBetween(thisBlock, blDestination);
        }

        if (bMoved) {
            // Tags the item's new cell, because the row-major sweep may still visit it.
            blDestination.item.hasAlreadyMoved = true;

            csHelpers.RotateGosByDirNumber(blDestination.goItems,
                blDestination.item.dir); // in case is triangle

            // Records, on the new cell, the cell the item came from.
            blDestination.lastRenderedBlock = thisBlock;
        }

        // If the item ends on the player's cell, the hit runs a frame later through a coroutine on
        // csMain.
        if (blDestination.slot.r == csGirl.r && blDestination.slot.c == csGirl.c) {
            csMain._.StartCoroutine(CoDelayedPlayerHitThis(blDestination));
        }
    }

    private static System.Collections.IEnumerator CoDelayedPlayerHitThis(csBlock block) {
        yield return 0;
        block.PlayerHitThis(false);
    }

    // returns true if the mover would want to move into the destination block
    private static bool WouldThisWantToMoveHere(csBlock blMover, csBlock blDestination) {
        // Checks run in order and the first refusal wins. A cell is accepted only after passing
        // all of them.
        if (blDestination.item.role == csStatics.blockTypeRoles.Animal) {
            return false;
        }

        // walls & fixed
        if (blDestination.item.height > 0) {
            return false;
        }

        // A fixed item blocks entry unless the floor is Void.
        if (blDestination.item.isFixed && blDestination.floor.blockTypeName != csStatics.blockTypeNames.Void) {
            return false;
        }

        // This only applies when the mover is off water, so an item already on water can move
        // between water cells.
        if (blMover.item.avoidsWater && blDestination.floor.blockTypeName == csStatics.blockTypeNames.Water &&
            blMover.floor.blockTypeName != csStatics.blockTypeNames.Water) {
            return false;
        }

        if (blMover.item.avoidsVoids && blDestination.floor.blockTypeName == csStatics.blockTypeNames.Void) {
            return false;
        }

        if (blMover.item.avoidsTraps && blDestination.item.blockTypeName == csStatics.blockTypeNames.Trap) {
            return false;
        }

        if (blMover.item.avoidsFire && blDestination.item.blockTypeName == csStatics.blockTypeNames.Fire) {
            return false;
        }

        // similar
        if (blDestination.item.animalsAvoid) {
            return false;
        }

        // An item never moves into a cell holding its own type.
        if (blMover.item.blockTypeName == blDestination.item.blockTypeName) {
            return false;
        }

        return true;
    }

    public static void MonsterDied() {
        csCurrentLevel._DeadCount_Monster++;
        Debug.Log("mons dead: " + csCurrentLevel._DeadCount_Monster + " " + csCurrentLevel._Count_StartMonsters);
        // The equality test means the release runs only on the death that brings the count to the
        // starting total, and only if the level has trees.
        if (csCurrentLevel._DeadCount_Monster == csCurrentLevel._Count_StartMonsters &&
            csCurrentLevel._Count_Trees > 0) {
            ReleaseCatsFromTrees();
        }
    }


    public static void ReleaseCatsFromTrees() {
        Debug.Log("Rel Cat fr Tre");

        for (var r = 0; r < csBlockManager.levelSize; r++)
        for (var c = 0; c < csBlockManager.levelSize; c++) {
            // Every Tree cell gets CatEscape.
            var bl = csBlockManager.slots[r][c].block;
            if (bl.item.blockTypeName == csStatics.blockTypeNames.Tree) {
                CatEscape(bl);
            }
        }
    }

    public static void CatEscape(csBlock block) {
        var bFoundEs = false;
        var neighbours = csHelpers.Get8Neighs(block);
        // Looks through all eight neighbours, sides and diagonals, and the first suitable cell wins.
        for (var i = 0; i < neighbours.Count; i++) {
            var neigh = neighbours[i];
            // A neighbour qualifies when its item is Empty, its floor is neither Water nor Void,
            // and it holds no cat.
            var success = neigh.item.blockTypeName == csStatics.blockTypeNames.Empty &&
                          neigh.floor.blockTypeName != csStatics.blockTypeNames.Water &&
                          neigh.floor.blockTypeName != csStatics.blockTypeNames.Void && !neigh.item.containsCat;
            if (success) {
                neigh.item.SetItemType(csStatics.blockTypeNames.Cat);
                neigh._bNeedsUpdating = true;
                block.item.containsCat = false;
                bFoundEs = true;
                break;
            }
        }

        // If no neighbour is free, the tree keeps its cat and an error is logged.
        if (!bFoundEs) {
            Debug.LogError("Cat no escape tree!");
        }
    }

    public static List<csBlock> PickFlammableNeighbour(csBlock block) {
        var flammables = new List<csBlock>();

        // Uses every entry in neighs, not just four. It returns an empty list, not null, when
        // nothing qualifies.
        for (var i = 0; i < block.slot.neighs.Count; i++) {
            var neigh = block.slot.neighs[i].block;
            // Only cells with a floor height of zero or more can catch fire.
            if (neigh.floor.floorHeight >= 0 && neigh.item.burnedByFire == true) {
                flammables.Add(neigh);
            }
        }

        return flammables;
    }

    public static void CheckBearConfinements() {
        for (var r = 0; r < csBlockManager.levelSize; r++)
        for (var c = 0; c < csBlockManager.levelSize; c++) {
            var block = csBlockManager.slots[r][c].block;

            if (block.item.diesWhenConfined) {
                // count all non-empty items from all neighs

                var count = 0;
                // Only the four side neighbours count, and only items with height above zero close
                // a side. With all four sides closed, the item becomes Trapped.
                for (var i = 0; i < 4; i++) {
                    if (block.slot.neighs[i].block.item.height > 0) {
                        count++;
                    }
                }

                if (count == 4) {
                    // become trapped
                    block.item.status = "Trapped";
                    block.item._iItemCounter = 20; // change image after
                }
            }
        }
    }
}
