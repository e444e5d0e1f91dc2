/*
 * Applies player actions and world effects to a square grid of tiles held in csBlockManager.slots.
 * These cover rolling and shifting whole lines, pushing and pulling items, digging and placing
 * walls, traps, cloning, a timed spiral push, jumping, temperature changes, water and ice
 * spreading, explosions and laser tracing. Each tile is a csBlock in a csSlot with four neighbours
 * in neighs; most moves go through csBlock.MoveItemIntoBlock, so blocks stay put while items
 * travel, and only RollBlocks moves whole blocks between slots. Actions do not redo laser, water
 * or animal work themselves: many raise the static Need_* flags and mark tiles with
 * _bNeedsUpdating for later passes such as UpdateLasers and CheckWaterPairs. A pull keeps its
 * target in blPull from StartPullingBlock through PullBlocks and AnimatePullBlock until
 * DropPullBlock clears it.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class csBlockInteractions : MonoBehaviour
{
	#region Fields

	/// <summary>
	/// Set by the actions below to ask for another run of water spreading, animal confinement
	/// checks and laser tracing; UpdateLasers clears the laser flag, and CheckWaterPairs leaves its
	/// flag set only while water or ice is still spreading.
	/// </summary>
	public static bool Need_CheckWaterPairs, Need_AnimalConfinements, Need_UpdateLasers;
	/// <summary>
	/// Block whose item is being pulled: assigned by StartPullingBlock, moved along by PullBlocks
	/// and AnimatePullBlock, and null after DropPullBlock.
	/// </summary>
	public static csBlock blPull;

	#endregion Fields

	#region Methods

	#region Other

	/// <summary>
	/// Rotates every row or every column one step along v, wrapping the end tile round to the
	/// start; whole blocks change slots, not just their items. A v.y of -1 or 1 walks from
	/// slotsFirstRow, a v.x from slotsFirstCol, and iDir indexes neighs directly as 0 to 3.
	/// </summary>
	public static void RollBlocks(Vector2 v)
	{
		csSlot slTemp;
		csBlock block_temp;
		int iDir = 0;
		bool bFirstOrAll = false;
		if (v.y == -1) { iDir = 0; bFirstOrAll = true; }
		if (v.x == -1) { iDir = 3; }
		if (v.y == 1) { iDir = 2; bFirstOrAll = true; }
		if (v.x == 1) { iDir = 1; }
		int i; int j;
		for (i = 0; i < csBlockManager.levelSize; i++)
		{
			// The first block is held aside while each slot takes its neighbour's block for
			// levelSize - 1 steps, then the last slot visited gets the held block; with levelSize
			// 4 and blocks A B C D along a line the result is B C D A.
			slTemp = (bFirstOrAll) ? csBlockManager.slotsFirstRow[i] : csBlockManager.slotsFirstCol[i];
			block_temp = slTemp.block;
			for (j = 0; j < csBlockManager.levelSize - 1; j++)
			{
				slTemp.block = slTemp.neighs[iDir].block;
				slTemp = slTemp.neighs[iDir];
			}
			slTemp.block = block_temp;
		}
		// After the rotation each block still points at its old slot, so the back reference is
		// rewritten before any position is read from it.
		for (i = 0; i < csBlockManager.levelSize; i++)
		{
			for (j = 0; j < csBlockManager.levelSize; j++)
			{
				slTemp = csBlockManager.slots[i][j];
				slTemp.block.slot = slTemp;
			}
		}
		// Positions come last because ApplySlotCoordsToBlock reads block.slot, which the loop
		// above has just corrected.
		for (i = 0; i < csBlockManager.levelSize; i++)
			for (j = 0; j < csBlockManager.levelSize; j++)
				ApplySlotCoordsToBlock(csBlockManager.slots[i][j].block);
	}
	/// <summary>
	/// Places every quadrant's floor object at the slot's pos1 and its item object at pos2, each
	/// plus that quadrant's offset.
	/// </summary>
	public static void ApplySlotCoordsToBlock(csBlock block)
	{
		for (int i = 0; i < csBlockRendering.quadrantCount; i++)
		{
			block.goFloors[i].transform.localPosition = block.slot.pos1 + csBlockRendering.quadrantOffsets[i];
			block.goItems[i].transform.localPosition = block.slot.pos2 + csBlockRendering.quadrantOffsets[i];
		}
	}

	#endregion

	#region Shift

	/// <summary>
	/// Slides the items of the whole row or column through the girl one tile per call in direction
	/// iDir. It returns false with a thud when the tile next to the girl that way is neither fixed
	/// nor allowPass, and true otherwise.
	/// </summary>
	public static bool ShiftBlocks(csBlock curBlock, int iDir)
	{
		Vector2 v = csHelpers.GetVectorFromDirNumber(iDir);
		// Rows follow the vector's y and columns its x, both negated, matching the [row][col]
		// layout of slots.
		int xChange = -(int)v.y;
		int yChange = -(int)v.x;
		int xs = xChange;
		int ys = yChange;
		int xCount = 0;
		int yCount = 0;
		// A negative step starts counting from the far edge, so arPair lists the line from one
		// edge to the other in travel order; with levelSize 5 and xChange -1 the rows run 4, 3, 2,
		// 1, 0.
		if (xs == 1) { xCount = 0; }
		else if (xs == -1) { xCount = csBlockManager.levelSize - 1; xs = -1; }
		else { xCount = 0; xs = 1; }
		if (ys == 1) { yCount = 0; }
		else if (ys == -1) { yCount = csBlockManager.levelSize - 1; ys = -1; }
		else { yCount = 0; ys = 1; }

		csBlock bo = csBlockManager.slots[csHelpers.constrainWrapBc(csGirl.r + xChange)][csHelpers.constrainWrapBc(csGirl.c + yChange)].block;
		if (!(bo.item.isFixed || bo.item.allowPass))
		{
			Debug.Log("Player blocked by fixed.");
			csSounds.PlaySound(csSounds.SoundNames.Thud);
			return false;
		}

		// arPair holds levelSize (row, col) pairs: for a vertical step the column stays at the
		// girl's and the rows vary, otherwise the row stays and the columns vary.
		var arPair = new System.Collections.Generic.List<System.Collections.Generic.List<int>>();
		for (int i = 0; i <= csBlockManager.levelSize - 1; i++)
		{
			arPair.Add(new System.Collections.Generic.List<int>());
			if (xChange != 0)
			{
				arPair[i] = new System.Collections.Generic.List<int>() { xCount + i * xChange, (csGirl.c) };
			}
			else
			{
				arPair[i] = new System.Collections.Generic.List<int>() { (csGirl.r), yCount + i * yChange };
			}
		}

		Need_UpdateLasers = true;
		Need_AnimalConfinements = true;

		csSounds.PlaySound(csSounds.SoundNames.Grind);

		// Searches backward from the end of the line for the last fixed tile; with levelSize 5 and
		// a fixed tile at index 3, iLargestFixedBlock becomes 2, while -1 means the line has none.
		int iLargestFixedBlock = -1;
		for (int i = csBlockManager.levelSize - 1; i >= 0; i--)
		{
			int r = arPair[i][0];
			int c = arPair[i][1];
			if (csBlockManager.slots[r][c].block.item.isFixed)
			{
				iLargestFixedBlock = csBlockManager.levelSize - i;
				break;
			}
		}

		if (iLargestFixedBlock >= 0)
		{
			// Moves levelSize - iLargestFixedBlock entries, which equals the fixed tile's index,
			// from the front to the back, so the fixed tile becomes entry 0 and the line is read
			// from it round the wrap; in the example above, order 0 1 2 3 4 becomes 3 4 0 1 2.
			for (int j = iLargestFixedBlock; j < csBlockManager.levelSize; j++)
			{
				arPair.Add(arPair[0]);
				arPair.RemoveAt(0);
			}

			// A tile takes the next tile's item only when it swallows matter, or when it is empty
			// or squashable and neither tile is fixed, so items stop against the fixed tile at
			// entry 0 and behind any occupied tile.
			for (int i = 0; i < csBlockManager.levelSize - 1; i++)
			{
				int r1 = arPair[i][0], c1 = arPair[i][1];
				int r2 = arPair[i + 1][0], c2 = arPair[i + 1][1];
				csBlock here_baby = csBlockManager.slots[r1][c1].block;
				csBlock fromMe = csBlockManager.slots[r2][c2].block;
				if (here_baby.floor.swallowsMatter && !fromMe.item.isFixed)
				{
					csBlock.MoveItemIntoBlock(fromMe, here_baby);
				}
				else if (here_baby.item.blockTypeName == csStatics.blockTypeNames.Empty || here_baby.item.squashable)
				{
					if (!here_baby.item.isFixed && !fromMe.item.isFixed)
					{
						csBlock.MoveItemIntoBlock(fromMe, here_baby);
						here_baby.movedAction();
					}
				}
			}
		}
		else
		{
			// With no fixed tile the whole line rotates: each tile takes its successor's item, and
			// the last tile gets the type entry 0 had before the loop overwrote it.
			int r1 = arPair[0][0], c1 = arPair[0][1];
			csBlockManager.slots[r1][c1].block.movedAction();
			csStatics.blockTypeNames firstItemType = csBlockManager.slots[r1][c1].block.item.blockTypeName;
			for (int i = 0; i < csBlockManager.levelSize - 1; i++)
			{
				r1 = arPair[i][0]; c1 = arPair[i][1];
				int r2 = arPair[i + 1][0]; int c2 = arPair[i + 1][1];
				csBlock here_baby = csBlockManager.slots[r1][c1].block;
				csBlock fromMe = csBlockManager.slots[r2][c2].block;
				// A swallowing tile takes the item without movedAction being called on the source.
				if (here_baby.floor.swallowsMatter)
					csBlock.MoveItemIntoBlock(fromMe, here_baby);
				else
				{
					fromMe.movedAction();
					csBlock.MoveItemIntoBlock(fromMe, here_baby);
				}
			}
			r1 = arPair[csBlockManager.levelSize - 1][0]; c1 = arPair[csBlockManager.levelSize - 1][1];
			csBlockManager.slots[r1][c1].block.item.SetItemType(firstItemType);
		}

		// A vertical step changed a column, so that column and the ones beside it are flagged for
		// redraw; otherwise the girl's row and its neighbours are.
		if (xChange != 0) flagArBoForUpdatingRowCol(-1, csGirl.c); else flagArBoForUpdatingRowCol(csGirl.r, -1);

		// Lets the girl's tile react to whatever item has now arrived under her.
		csGirl.GetBlock().PlayerHitThis(true);
		csMain._.StartCoroutine(csBlockRendering.ShowShiftWhoosh(csGirl.go.transform.position, iDir));

		return true;
	}



	#endregion

	#region Pull

	#region Action Panel

	/// <summary>
	/// Raises the tile by one level for one Wall power charge: a floor below zero becomes Space, an
	/// item of height 0 becomes HalfWall, an item of height 1 becomes Wall, and anything taller is
	/// refused. Every refusal returns false before the charge is spent.
	/// </summary>
	public static bool PutBlock(csBlock thisBlock)
	{
		ActivePower ap = csPowerManager.GetActivePowerFromName(csPowerManager.ActivePowerNames.Wall);
		if (ap.quantity <= 0) return false;
		if (thisBlock.item.isFixed ||
			thisBlock.item.killsOnTouch ||
			thisBlock.floor.killsOnTouch ||
			thisBlock.item.blockTypeName == csStatics.blockTypeNames.Force_Down ||
			thisBlock.item.blockTypeName == csStatics.blockTypeNames.Force_Up ||
			thisBlock.item.blockTypeName == csStatics.blockTypeNames.Force_Left ||
			thisBlock.item.blockTypeName == csStatics.blockTypeNames.Force_Right)
			return false;
		if (thisBlock.floor.floorHeight < 0)
		{
			thisBlock.SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Space));
			csGirl.MoveGirlToCoord(false);
		}
		else if (thisBlock.item.height == 0)
		{
			thisBlock.SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.HalfWall));
			csGirl.MoveGirlToCoord(false);
		}
		else if (thisBlock.item.height == 1)
		{
			thisBlock.SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Wall));
			csGirl.MoveGirlToCoord(false);
		}
		else
			return false;
		Need_UpdateLasers = true;
		Need_AnimalConfinements = true;
		csSounds.PlaySound(csSounds.SoundNames.DropBlock);
		ap.quantity -= 1;
		csPanel_SideGame._.UpdatePowerQuantities();
		return true;
	}
	/// <summary>
	/// Lowers the tile one level, the reverse of PutBlock: Wall to HalfWall, HalfWall to Space,
	/// Wood or HalfWood to Space, and any other flat item to Void. Wall, HalfWall and flat digs
	/// give a Wall charge back, wood does not. A fixed tile only thuds yet still returns true; only
	/// a floor below zero returns false.
	/// </summary>
	public static bool DigBlock(csBlock thisBlock)
	{
		if (thisBlock.floor.floorHeight < 0) return false;

		if (thisBlock.item.isFixed)
		{
			csSounds.PlaySound(csSounds.SoundNames.Thud);
		}
		else
		{
			ActivePower ap = csPowerManager.GetActivePowerFromName(csPowerManager.ActivePowerNames.Wall);
			if (thisBlock.item.blockTypeName == csStatics.blockTypeNames.Wall)
			{
				csSounds.PlaySound(csSounds.SoundNames.Dig);
				thisBlock.SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.HalfWall));
				ap.quantity += 1;
				csPanel_SideGame._.UpdatePowerQuantities();
				csGirl.MoveGirlToCoord(false);
				csBlockRendering.ShowRubbleEffect(csGirl.go.transform.position);
			}
			else if (thisBlock.item.blockTypeName == csStatics.blockTypeNames.HalfWall)
			{
				Need_UpdateLasers = true;
				csSounds.PlaySound(csSounds.SoundNames.Dig);
				thisBlock.SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Space));
				ap.quantity += 1;
				csPanel_SideGame._.UpdatePowerQuantities();
				csGirl.MoveGirlToCoord(false);
				csBlockRendering.ShowRubbleEffect(csGirl.go.transform.position);
			}
			else if (thisBlock.item.blockTypeName == csStatics.blockTypeNames.Wood || thisBlock.item.blockTypeName == csStatics.blockTypeNames.HalfWood)
			{
				Need_UpdateLasers = true;
				csSounds.PlaySound(csSounds.SoundNames.SmashWood);
				thisBlock.SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Space));
				csGirl.MoveGirlToCoord(false);
				csBlockRendering.ShowSplinterEffect(csGirl.go.transform.position);
			}
			else if (thisBlock.item.height == 0)
			{
				Need_UpdateLasers = true;
				csSounds.PlaySound(csSounds.SoundNames.Dig);
				// Digging a flat tile opens a Void under the girl, so water may now flow in and
				// she has to step off it.
				thisBlock.SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Void));
				ap.quantity += 1;
				Need_CheckWaterPairs = true;
				// She first tries to step back opposite her last move; if she would not want that
				// tile, any safe neighbour; failing both, she is left to the new Void through
				// PlayerHitThis(false).
				int lastDir = csHelpers.GetOppositeDir(csGirl._iLastDir);
				csBlock neighbour = thisBlock.slot.neighs[lastDir - 1].block;
				bool bSafeToLand = csGirl.WouldPlayerWantToGoHere(neighbour);
				if (bSafeToLand)
					csGirl.PlayerMove(lastDir, false, false);
				else if (!csGirl.MoveToASafeNeighbour(csGirl.GetBlock()))
					csGirl.GetBlock().PlayerHitThis(false);
				csBlockRendering.ShowRubbleEffect(csGirl.go.transform.position);
			}
			csPanel_SideGame._.UpdatePowerQuantities();
		}
		return true;
	}
	/// <summary>
	/// Starts defusing each trap among the four direct neighbours that is still in its "Default"
	/// state: it stops killing at once and gets a counter of 20. Traps already defusing keep their
	/// counter, since only "Default" ones are touched.
	/// </summary>
	public static void DefuseNeighbourTraps(csBlock curBlock)
	{
		for (int i = 0; i < 4; i++)
		{
			csItem nItem = curBlock.slot.neighs[i].block.item;
			if (nItem.blockTypeName == csStatics.blockTypeNames.Trap && nItem.status == "Default")
			{
				nItem._iItemCounter = 20;
				nItem.status = "Defusing";
				nItem.killsOnTouch = false;
			}
		}
	}
	/// <summary>
	/// Places a trap on the tile the girl faces for one charge from ap. The girl must be at height
	/// 0, and the target needs an item of height 0, a floor of height 0 and no item at all. Each
	/// failed check returns false without spending the charge.
	/// </summary>
	public static bool SetTrap(csBlock curBlock, ActivePower ap)
	{
		if (ap.quantity <= 0) return false;
		if (csGirl.myHeight != 0) return false; //If not on the ground
		// _iLastDir is 1-based, hence the - 1 when indexing neighs.
		csBlock thisBlock = curBlock.slot.neighs[csGirl._iLastDir - 1].block;
		if (thisBlock.item.height != 0) return false; //If this block has height
		if (thisBlock.floor.floorHeight != 0) return false; //If this bloc has height
		if (thisBlock.item.blockTypeName != csStatics.blockTypeNames.Empty) return false; //If this block is not empty

		thisBlock.item.SetItemType(csStatics.blockTypeNames.Trap);
		ap.quantity -= 1;
		thisBlock._bNeedsUpdating = true;
		csPanel_SideGame._.UpdatePowerQuantities();
		return true;
	}

	#region Pulling

	/// <summary>
	/// Grabs the item the girl faces when she is at ground level and it is pullable and not deadly,
	/// storing its block in blPull and switching to the Grab animation.
	/// </summary>
	public static bool StartPullingBlock(csBlock curBlock, int iDir)
	{
		if (csGirl.myHeight != 0)
		{
			Debug.Log("Too high to pull.");
			return false;
		}
		csBlock blNew = csBlockManager.slots[csGirl.r][csGirl.c].neighs[csGirl._iLastDir - 1].block;
		if (blNew.item.pullable && !blNew.item.killsOnTouch)
		{
			Debug.Log("New Pull Assigned.");
			csGirl.animModel = csGirl.animModels.Grab;
			blPull = blNew;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Called for a move while a pull is active. When the girl faces blPull the move becomes a
	/// push, and blPull then follows the item to the next tile; otherwise she is stepping away from
	/// it, and the move goes on only for a height difference of 1 or less.
	/// </summary>
	public static bool PullBlocks(csBlock curBlock, int iDir, float heightDiff)
	{
		if (csGirl.myHeight != 0)
		{
			Debug.Log("Too high to pull.");
			DropPullBlock();
			// The hold is dropped, but the result still depends on the height step.
			return (heightDiff <= 1); //cancel animation
		}

		Need_UpdateLasers = true;
		Need_AnimalConfinements = true;

		csBlock neigh = csBlockManager.slots[csGirl.r][csGirl.c].neighs[csGirl._iLastDir - 1].block;

		csGirl._bPullPushing = false;
		if (blPull == neigh)
		{
			Debug.Log("PushPulling...");
			bool pushRetVal = PushBlocks(curBlock, iDir, false);
			if (pushRetVal)
			{
				csGirl._bPullPushing = true;
				// After a successful push the pulled item sits one tile further in the facing
				// direction, so blPull moves there too.
				blPull = blPull.slot.neighs[csGirl._iLastDir - 1].block;
				return true;
			}
			else
			{
				Debug.Log("Push Pull failed.");
				csSounds.PlaySound(csSounds.SoundNames.Thud);
				return false;
			}
		}
		else
		{
			if (heightDiff <= 1)
			{
				Debug.Log("Continue Pull.");
				return true;
			}
			else
			{
				csSounds.PlaySound(csSounds.SoundNames.Thud);
				Debug.Log("If pulling one, you can't push another.");
				return false;
			}
		}
	}
	/// <summary>
	/// Finishes one pull step by moving blPull's item into the girl's current tile and making that
	/// tile the new blPull. bDrop true means the pull carries on; it turns false when a swallowing
	/// floor under her takes the item or her tile already holds an item, and the hold is then
	/// released. During a push-pull nothing moves here and only the redraw runs.
	/// </summary>
	public static void AnimatePullBlock()
	{
		csBlock bl = csGirl.GetBlock();
		bool bDrop = true;

		if (!csGirl._bPullPushing)
		{
			bDrop = true;
			if (bl.floor.swallowsMatter)
			{
				if (csBlock.MoveItemIntoBlock(blPull, bl))
				{
					Debug.Log("Pulled block swallowed.");
					bDrop = false;
				}
			}

			// This check also runs after a swallow, so either reason alone ends the pull.
			if (bl.item.blockTypeName != csStatics.blockTypeNames.Empty)
			{
				bDrop = false;
			}

			if (bDrop)
			{
				Debug.Log("Pull from " + blPull.slot.r.ToString() + "-" + blPull.slot.c.ToString() + " into " + bl.slot.r.ToString() + "-" + bl.slot.c.ToString());
				csBlock.MoveItemIntoBlock(blPull, bl);
				blPull = csGirl.GetBlock();
				blPull.movedAction();
				csSounds.PlaySound(csSounds.SoundNames.Grind);
			}
		}
		csBlockRendering.Update_PullBlock(blPull, false);

		//Update the surrounding blocks
		blPull.slot.neighs.ForEach(x => csBlockRendering.Update_PullBlock(x.block, false));

		if (!bDrop)
			DropPullBlock();
	}
	/// <summary>
	/// Clears the pull; the animation goes back to Stand only while it is still Grab, so any other
	/// animation set meanwhile is kept.
	/// </summary>
	public static void DropPullBlock()
	{
		if (csGirl.animModel == csGirl.animModels.Grab)
			csGirl.animModel = csGirl.animModels.Stand;
		Debug.Log("Drop PullBlock.");
		blPull = null;
	}

	#endregion

	#region Clone

	/// <summary>
	/// Two-step copy tool kept in the current power's bAction. The first arrow picks a source tile
	/// and stores its item type, or its floor type when the item is Empty; later arrows stamp that
	/// type on targets until an arrowDir of -1 clears the choice. arrowDir indexes neighs directly,
	/// without the - 1 used elsewhere, and every path returns false.
	/// </summary>
	public static bool Clone(csBlock curBlock, int arrowDir)
	{
		var cloning = csPowerManager.currentPowerPair.bAction;
		if (arrowDir == -1)
		{
			cloning.cloneType = csStatics.blockTypeNames.None;
			csGirl.Render_SetCloneType(cloning.cloneType);
		}
		else
		{
			csBlock clickedBlock = csGirl.GetBlock().slot.neighs[arrowDir].block;
			if (cloning.cloneType == csStatics.blockTypeNames.None)
			{
				if (clickedBlock.item.blockTypeName == csStatics.blockTypeNames.Empty)
					cloning.cloneType = clickedBlock.floor.blockTypeName;
				else
					cloning.cloneType = clickedBlock.item.blockTypeName;

				csGirl.Render_SetCloneType(cloning.cloneType);
				csSounds.PlaySound(csSounds.SoundNames.CloneSetSource);
			}
			else
			{
				// A target that is fixed, a monster, holds a cat, is Gold or swallows matter is
				// left unchanged, with no sound.
				if (!clickedBlock.item.isFixed && !clickedBlock.item.monster && !clickedBlock.item.containsCat
					&& clickedBlock.item.blockTypeName != csStatics.blockTypeNames.Gold
					&& !clickedBlock.floor.swallowsMatter)
				{
					csBlockTypeData bpCloneType = csStatics.GetBlockTypeFromName(cloning.cloneType);
					clickedBlock.SetFloorAndItemType(bpCloneType);
					csSounds.PlaySound(csSounds.SoundNames.CloneApply);
					Need_AnimalConfinements = true;
					Need_CheckWaterPairs = true;
					Need_UpdateLasers = true;
				}
			}
		}
		return false;
	}

	#endregion

	#region Spiral

	/// <summary>
	/// Starts the spiral power unless its timer is still running, though the wind sound plays
	/// either way. A timer of 20 with the 0.2 s wait in CoSpiralPush gives about 4 seconds of
	/// pushing.
	/// </summary>
	public static void StartSpiral()
	{
		csSounds.PlaySound(csSounds.SoundNames.Wind);
		ActivePower ap = csPowerManager.GetActivePowerFromName(csPowerManager.ActivePowerNames.Spiral);
		if (ap.timer > 0) return;
		ap.timer = 20;
		csMain._.StartCoroutine(CoSpiralPush());
		csMain._.StartCoroutine(csBlockRendering.ShowSpiralWhoosh(csGirl.go.transform.position));
	}
	/// <summary>
	/// On each tick one random non-empty, non-fixed tile among the 24 around the girl is pushed one
	/// step in the rotation direction from GetSpiralDir. Setting the timer to -1 at the end lets
	/// StartSpiral begin again.
	/// </summary>
	public static IEnumerator CoSpiralPush()
	{
		ActivePower ap = csPowerManager.GetActivePowerFromName(csPowerManager.ActivePowerNames.Spiral);
		while (ap.timer > 0)
		{
			ap.timer -= 1;
			var bl = csGirl.GetBlock();
			var n24 = csHelpers.Get24Neighs(bl);
			Debug.Log("n24: " + n24.Count.ToString());
			n24 = n24.Where(x => x.item.blockTypeName != csStatics.blockTypeNames.Empty && !x.item.isFixed).ToList();
			Debug.Log("n24 - after: " + n24.Count.ToString());
			if (n24.Any())
			{
				var bln = csHelpers.GetRandFromAr(n24);
				Debug.Log("girl : " + bl.slot.r.ToString() + " " + bl.slot.c.ToString());
				Debug.Log("bl : " + bln.item.blockTypeName.ToString() + " " + bln.slot.r.ToString() + " " + bln.slot.c.ToString());
				Vector2 v = csHelpers.getRouteBetween(bln, bl);
				int rotDr = csHelpers.GetSpiralDir((int)v.x, (int)v.y);
				var bOne = csHelpers.GetOppositeDir(rotDr);
				Debug.Log("rcDif " + v.ToString() + " rotDr " + rotDr.ToString() + " bOne " + bOne.ToString());
				// PushBlocks starts looking one tile past curBlock, so it is handed the tile
				// behind bln (opposite rotDr) to make bln the first item pushed.
				PushBlocks(bln.slot.neighs[bOne - 1].block, rotDr, false);
			}
			yield return new WaitForSeconds(0.2f);
		}
		ap.timer = -1;
	}

	#endregion

	#endregion

	#region Collider Push

	/// <summary>
	/// Pushes the chain of items starting one tile past curBlock one step along iDir, wrapping at
	/// the edges. The chain ends at the first empty or squashable tile, which is overwritten, or at
	/// a swallowing floor, which takes the last item. A fixed tile on a normal floor, or a first
	/// tile that is not pullable, cancels the push with false.
	/// </summary>
	public static bool PushBlocks(csBlock curBlock, int iDir, bool bCheckForPushPlayer = false)
	{
		Vector2 v = csHelpers.GetVectorFromDirNumber(iDir);
		int r = curBlock.slot.r;
		int c = curBlock.slot.c;
		int newR; int newC;

		// The passed flag is replaced: squash checks run only when the girl shares curBlock's row
		// or column.
		bCheckForPushPlayer = true;
		if (csGirl.r != r && csGirl.c != c)
		{
			bCheckForPushPlayer = false;
		}

		bool bSwallowedPush = false;
		int blocksButOne = 0;
		// blocksButOne ends as the number of items to move. With levelSize 5, curBlock at column 2
		// pushing right, crates at columns 3 and 4, and column 0 empty after the wrap, the scan
		// stops at s = 3 with blocksButOne 2. If no stopping tile turns up it stays 0 and nothing
		// moves.
		for (int s = 1; s <= csBlockManager.levelSize; s++)
		{
			newR = csHelpers.constrainWrapBc(r + (int)v.y * s);
			newC = csHelpers.constrainWrapBc(c + (int)v.x * s);
			csBlock bl = csBlockManager.slots[newR][newC].block;
			if (bl.item.isFixed && !bl.floor.swallowsMatter) return false;
			if (s == 1 && !bl.item.pullable) return false;
			if (bl.floor.swallowsMatter)
			{
				bSwallowedPush = true;
				blocksButOne = s - 1;
				break;
			}
			else
			{
				if (bl.item.blockTypeName == csStatics.blockTypeNames.Empty || //Empty
					bl.item.squashable
					)
				{
					blocksButOne = s - 1; break;
				}
			}
		}
		bool bFullShift = blocksButOne == csBlockManager.levelSize;
		if ((blocksButOne) > 0 || bSwallowedPush)
		{
			if (bSwallowedPush)
			{
				// The last item of the chain goes into the swallowing tile first, and the loop
				// below moves the rest.
				newR = csHelpers.constrainWrapBc(r + (int)v.y * blocksButOne);
				newC = csHelpers.constrainWrapBc(c + (int)v.x * blocksButOne);
				int newerR = csHelpers.constrainWrapBc(newR + (int)v.y);
				int newerC = csHelpers.constrainWrapBc(newC + (int)v.x);
				csBlock.MoveItemIntoBlock(csBlockManager.slots[newR][newC].block, csBlockManager.slots[newerR][newerC].block);
			}
			bool bSquashPlayer = false;
			// Move from the far end back toward curBlock so each tile lands in a slot already
			// cleared; going forward would overwrite tiles that have not moved yet. A swallowed
			// last tile has already moved, so the loop starts one before it.
			for (int s = bSwallowedPush ? blocksButOne - 1 : blocksButOne; s > 0; s--)
			{

				int oldR = csHelpers.constrainWrapBc(r + (int)v.y * s);
				int oldC = csHelpers.constrainWrapBc(c + (int)v.x * s);
				newR = csHelpers.constrainWrapBc(r + (int)v.y * (s + 1));
				newC = csHelpers.constrainWrapBc(c + (int)v.x * (s + 1));

				// When an item lands on the girl's tile she is moved one step in the push
				// direction once all items have moved.
				if (bCheckForPushPlayer && newR == csGirl.r && newC == csGirl.c) bSquashPlayer = true;
				if (!(s == 0 && bFullShift))
				{
					csBlock.MoveItemIntoBlock(csBlockManager.slots[oldR][oldC].block, csBlockManager.slots[newR][newC].block);
					csBlockManager.slots[newR][newC].block.movedAction();
				}
			}
			if (bSquashPlayer)
			{
				csGirl.PlayerMove(iDir, false, true);
			}
			// Horizontal pushes flag curBlock's row and its neighbours, vertical pushes its
			// column.
			if (v.y == 0) flagArBoForUpdatingRowCol(r, -1); else flagArBoForUpdatingRowCol(-1, c);

			Need_UpdateLasers = true;
			Need_AnimalConfinements = true;
			csSounds.PlaySound(csSounds.SoundNames.Grind);
			// A chain of levelSize - 1 items means every tile but curBlock moved round the wrap
			// into curBlock's own tile; the items have still moved, yet false is returned.
			if (blocksButOne == csBlockManager.levelSize - 1) //Full shift
			{ Debug.Log("Full shif no mmove"); return false; }
			return true;
		}
		else
		{
			return false;
		}
	}

	#endregion

	#region Jump

	/// <summary>
	/// Looks for the next empty tile from the girl along dir, wrapping, and returns it with a jump
	/// sound; when the tile found is at zero distance from curBlock it thuds and returns null.
	/// </summary>
	public static csBlock Jump(csBlock curBlock, Vector2 dir)
	{
		csBlock chosen = csHelpers.findNextEmptySpot_Wrap(csGirl.r, csGirl.c,
													(int)dir.y, (int)dir.x);
		Vector3 distMoved = csHelpers.GetVecBetweenBlocks(curBlock, chosen);
		if (distMoved.magnitude > 0)
		{
			csSounds.PlaySound(csSounds.SoundNames.Jump);
			return chosen;
		}
		csSounds.PlaySound(csSounds.SoundNames.Thud);
		return null;
	}

	#endregion

	#region Freeze Heat

	/// <summary>
	/// Temperature runs from -1 (cold) through 0 to 1 (hot), and each call lowers it one step,
	/// stopping at -1. From 0 it freezes any item with a non-empty move, turns Water floors under
	/// other items to Ice, and puts out fire and burning; from 1 it only stops the girl burning.
	/// UpdateTemperature runs in every case.
	/// </summary>
	public static void FreezeAll()
	{
		switch (csCurrentLevel._iTemperature)
		{
			case 0:
				csCurrentLevel._iTemperature = -1;
				for (int r = 0; r < csBlockManager.levelSize; r++)
				{
					for (int c = 0; c < csBlockManager.levelSize; c++)
					{
						csBlock block = csBlockManager.slots[r][c].block;
						if (block.item.move != "")
						{
							block.item.frozen = true;
							block._bNeedsUpdating = true;
						}
						else
						{
							if (block.floor.blockTypeName == csStatics.blockTypeNames.Water)
							{
								block.floor.SetFloorType(csStatics.blockTypeNames.Ice);
								block._bNeedsUpdating = true;
							}
						}
						if (block.item.blockTypeName == csStatics.blockTypeNames.Fire)
						{
							block.item.SetItemType(csStatics.blockTypeNames.Fire_Ash);
							block._bNeedsUpdating = true;
						}
						if (block.item.status == "Burning")
						{
							block.item.status = "Default";
							block._bNeedsUpdating = true;
						}
					}
				}
				break;
			case 1:
				csCurrentLevel._iTemperature = 0;
				csGirl.CatchFire(false);
				break;
			case -1:
				break;
		}
		UpdateTemperature();
	}
	/// <summary>
	/// Raises the temperature one step, stopping at 1. From -1 it only thaws frozen items; from 0
	/// it sets fire to burnable or fire-killed items, melts Ice floors to Water, removes IceCube
	/// items and sets the girl on fire.
	/// </summary>
	public static void HeatAll()
	{
		switch (csCurrentLevel._iTemperature)
		{
			case -1:
				csCurrentLevel._iTemperature = 0;
				for (int r = 0; r < csBlockManager.levelSize; r++)
				{
					for (int c = 0; c < csBlockManager.levelSize; c++)
					{
						csBlock block = csBlockManager.slots[r][c].block;
						if (block.item.frozen)
						{
							block.item.frozen = false;
							block._bNeedsUpdating = true;
						}
					}
				}
				break;
			case 0:
				csCurrentLevel._iTemperature = 1;
				for (int r = 0; r < csBlockManager.levelSize; r++)
				{
					for (int c = 0; c < csBlockManager.levelSize; c++)
					{
						csBlock block = csBlockManager.slots[r][c].block;
						if (block.item.burnedByFire || block.item.killedByFire)
						{
							block.CatchFire();
						}
						if (block.floor.blockTypeName == csStatics.blockTypeNames.Ice)
						{
							block.floor.SetFloorType(csStatics.blockTypeNames.Water);
							block._bNeedsUpdating = true;
						}
						if (block.item.blockTypeName == csStatics.blockTypeNames.IceCube) //Ice
						{
							block.item.SetItemType(csStatics.blockTypeNames.Empty);
							block._bNeedsUpdating = true;
						}
					}
				}
				csGirl.CatchFire(true);
				break;
			case 1:
				break;
		}
		UpdateTemperature();
	}
	/// <summary>
	/// Requests a water and ice pass and sets the light colour to match the new temperature.
	/// </summary>
	public static void UpdateTemperature()
	{
		Debug.Log("Updt Tmprtr " + csCurrentLevel._iTemperature.ToString());
		Need_CheckWaterPairs = true;
		csCamera._.ChangeLightColour(csCurrentLevel._iTemperature);
	}

	#endregion

	#region Water-Ice Void

	/// <summary>
	/// Spreads water and ice by at most one tile each per call: the first Water tile in random
	/// order with a Void neighbour fills it with Water, then the first Ice tile with a Water
	/// neighbour freezes it. One random direction order serves every tile. Need_CheckWaterPairs
	/// stays true while something changed, so repeated calls spread step by step until nothing can.
	/// </summary>
	public static void CheckWaterPairs()
	{
		bool changed = false;
		System.Collections.Generic.List<int> randDirs = csHelpers.GetRandDirs();
		System.Collections.Generic.List<csBlock> blocksRandomised = csHelpers.GetAllBlocksRandomly();
		for (int i = 0; i < blocksRandomised.Count; i++)
		{
			csBlock block = blocksRandomised[i];
			if (block.floor.blockTypeName == csStatics.blockTypeNames.Water)
			{
				for (int j = 0; j < 4; j++)
				{
					csBlock b = block.slot.neighs[randDirs[j] - 1].block;
					if (b.floor.blockTypeName == csStatics.blockTypeNames.Void)
					{
						b.SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Water));
						changed = true;
						break;
					}
				}
			}
			if (changed) break;
		}
		for (int i = 0; i < blocksRandomised.Count; i++)
		{
			csBlock block = blocksRandomised[i];
			if (block.floor.blockTypeName == csStatics.blockTypeNames.Ice)
			{
				for (int j = 0; j < 4; j++)
				{
					csBlock b = block.slot.neighs[randDirs[j] - 1].block;
					if (b.floor.blockTypeName == csStatics.blockTypeNames.Water)
					{
						b.SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Ice));
						changed = true;
						break;
					}
				}
			}
			// Because changed carries over from the first pass, a fill there makes this pass stop
			// after its first tile.
			if (changed) break;
		}
		Need_CheckWaterPairs = changed;
	}
	/// <summary>
	/// Sets burnable tiles among the 8 around on fire, kills the girl when she is on or beside the
	/// block, pushes outward in all four directions and leaves a Void where the block was.
	/// </summary>
	public static void Explode(csBlock block)
	{
		csSounds.PlaySound(csSounds.SoundNames.Explode);
		System.Collections.Generic.List<csBlock> n8 = csHelpers.Get8Neighs(block);
		for (int i = 0; i < 8; i++)
		{
			csBlock n = n8[i];
			if (n.item.burnedByFire) n.CatchFire();
		}
		if (block == csGirl.GetBlock() || n8.Contains(csGirl.GetBlock()))
		{
			csGirl.LifeOver(csGirl.CauseOfLiveOver.Exploded);
		}
		// In each direction the chain beside the block is pushed away once, an empty Space tile
		// left there turns Space_Crumbly, and unless that neighbour holds a tall fixed item a
		// second push starts from it, driving the next chain one tile further. neighs[i] is
		// direction i + 1.
		for (int i = 0; i < 4; i++)
		{
			csBlock n1 = block.slot.neighs[i].block;
			PushBlocks(block, i + 1, true);
			if (n1.item.blockTypeName == csStatics.blockTypeNames.Empty && n1.floor.blockTypeName == csStatics.blockTypeNames.Space)
			{
				n1.floor.SetFloorType(csStatics.blockTypeNames.Space_Crumbly);
			}
			if (!(n1.item.isFixed && n1.item.height > 0))
			{
				PushBlocks(n1, i + 1, true);
			}
		}
		block.SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Void));
		Need_CheckWaterPairs = true;
		Need_UpdateLasers = true;
	}

	#endregion

	#region Lasers

	/// <summary>
	/// Rebuilds every beam from scratch: all tiles are set Off first, flagging only those that
	/// changed, then each Shooter fires in all four directions, odd directions as Vert and even
	/// ones as Horiz.
	/// </summary>
	public static void UpdateLasers()
	{
		Debug.Log("Updating lasers");
		int i;
		int j;
		for (i = 0; i < csBlockManager.levelSize; i++)
		{
			for (j = 0; j < csBlockManager.levelSize; j++)
			{
				csBlock block = csBlockManager.slots[i][j].block;
				if (block.LaserStatus != csBlock.LaserStatuses.Off)
				{
					block.LaserStatus = csBlock.LaserStatuses.Off;
					block._bNeedsUpdating = true;
				}
			}
		}
		for (i = 0; i < csBlockManager.levelSize; i++)
		{
			for (j = 0; j < csBlockManager.levelSize; j++)
			{
				csBlock block = csBlockManager.slots[i][j].block;
				if (block.item.blockTypeName == csStatics.blockTypeNames.Shooter)
				{
					for (int d = 1; d <= 4; d++)
					{
						csBlock.LaserStatuses lstat = (d % 2 == 0) ? csBlock.LaserStatuses.Horiz : csBlock.LaserStatuses.Vert;
						UpdateLaser(block, d, lstat);
					}
				}
			}
		}
		Need_UpdateLasers = false;
		csBlockRendering.NeedRenderLasers = true;
	}
	/// <summary>
	/// Follows one beam tile by tile through recursion. A neighbour that lets lasers through takes
	/// the beam's status, or Both when it already has the other one; a Mirror swaps directions 1
	/// with 2 and 3 with 4, a Mirror_Flipped 1 with 4 and 2 with 3, and both flip the status. The
	/// beam stops at a tile that already has this status or Both, or at one that blocks lasers,
	/// which is hit when killedByLaser.
	/// </summary>
	public static void UpdateLaser(csBlock block, int dir, csBlock.LaserStatuses newStatus)
	{
		csBlock neighbour = block.slot.neighs[dir - 1].block;
		if (neighbour.item.permitsLaser)
		{
			if (neighbour.LaserStatus != csBlock.LaserStatuses.Both)
			{
				if (neighbour.LaserStatus != newStatus)
				{
					if (neighbour.item.blockTypeName == csStatics.blockTypeNames.Mirror)
					{
						switch (dir)
						{
							case 1: dir = 2; break;
							case 2: dir = 1; break;
							case 3: dir = 4; break;
							case 4: dir = 3; break;
						}
						newStatus = csHelpers.oppositeLaserDirection(newStatus);
					}
					else if (neighbour.item.blockTypeName == csStatics.blockTypeNames.Mirror_Flipped)
					{
						switch (dir)
						{
							case 1: dir = 4; break;
							case 2: dir = 3; break;
							case 3: dir = 2; break;
							case 4: dir = 1; break;
						}
						newStatus = csHelpers.oppositeLaserDirection(newStatus);
					}
					else if (neighbour.LaserStatus == csBlock.LaserStatuses.Off)
					{
						neighbour.LaserStatus = newStatus;
					}
					else
					{
						neighbour.LaserStatus = csBlock.LaserStatuses.Both;
					}
					UpdateLaser(neighbour, dir, newStatus);
				}
			}
			// This is the tile the beam is leaving, so a laser-killable tile the beam passes
			// through is hit as the beam moves on from it.
			if (block.item.killedByLaser)
			{
				block.HitByLaser();
			}
		}
		else
		{
			if (block.slot.neighs[dir - 1].block.item.killedByLaser)
			{
				block.slot.neighs[dir - 1].block.HitByLaser();
			}
		}
	}

	#endregion

	#region ArBo flagging

	/// <summary>
	/// Marks every tile for redraw.
	/// </summary>
	private static void flagArBoForUpdating()
	{
		for (int r = 0; r < csBlockManager.levelSize; r++)
			for (int c = 0; c < csBlockManager.levelSize; c++)
				csBlockManager.slots[r][c].block._bNeedsUpdating = true;
	}
	/// <summary>
	/// Marks a band three lines wide for redraw: with r of -1 it is column c and the columns beside
	/// it, otherwise row r and its neighbours. The band is clamped at the edges, not wrapped, so
	/// with c = 0 only columns 0 and 1 are marked.
	/// </summary>
	private static void flagArBoForUpdatingRowCol(int r, int c)
	{
		int sr; int fr; int sc; int fc;
		if (r == -1)
		{
			sr = 0; fr = csBlockManager.levelSize - 1;
			sc = Mathf.Max(c - 1, 0); fc = Mathf.Min(c + 1, csBlockManager.levelSize - 1);
		}
		else
		{
			sc = 0; fc = csBlockManager.levelSize - 1;
			sr = Mathf.Max(r - 1, 0); fr = Mathf.Min(r + 1, csBlockManager.levelSize - 1);
		}
		for (r = sr; r <= fr; r++)
			for (c = sc; c <= fc; c++)
				csBlockManager.slots[r][c].block._bNeedsUpdating = true;
	}

	#endregion

	#endregion

	#endregion
}
