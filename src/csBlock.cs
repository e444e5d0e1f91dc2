/*
 * Models one grid cell as a floor plus an item, and runs that cell's game rules. The rules cover
 * moving an item into another cell, killing an item, counting down timed item and floor states
 * each tick, and reacting when the player enters the cell. Changes raise the _bNeedsUpdating or
 * _bNeedsReRendering flags rather than redrawing anything here. Laser and water-pair recalculation
 * is requested through static flags on csBlockInteractions. Where an item dies, Dies runs before
 * RemoveItem, so the item's type and flags can still be read when the death is handled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class csBlock
{
	/// <summary>
	/// Item occupying the cell; RemoveItem empties it by setting its type to Empty rather than
	/// nulling it, so it is expected to be non-null.
	/// </summary>
	public csItem item;

	public csFloor floor;

	/// <summary>
	/// DescribeCoord reads index 0 of this list, so it must hold at least one object.
	/// </summary>
	public List<GameObject> goFloors;

	/// <summary>
	/// CoFall indexes entries 1, 3, 4, 5 and 7, so a cell that can fall needs at least eight item
	/// objects.
	/// </summary>
	public List<GameObject> goItems;

	public List<GameObject> goItemFires;

	public csSlot slot;

	/// <summary>
	/// Set whenever floor or item state changes in this class.
	/// </summary>
	public bool _bNeedsUpdating;

	/// <summary>
	/// Set when a timed state advances to a stage that needs a new look, such as mine ticking or a
	/// bomb tick.
	/// </summary>
	public bool _bNeedsReRendering;

	public string lastRenderedFloorName;

	public string lastRenderedItemName;

	public csBlock lastRenderedBlock;

	public string letter;

	/// <summary>
	/// Cleared by ClearTempVariables; nothing else in this class writes it.
	/// </summary>
	public int _TimeLastMoved;

	public bool _bBeenUpdatedOnce;

	public enum CauseOfItemDeath
	{
		None,
		KilledByVoid,
		KilledByFire,
		KilledByTrap,
		KilledByWater,
		KilledByLaser,
		Defused,
		Confinement
	}

	public enum LaserStatuses
	{
		Off,
		Vert,
		Horiz,
		Both
	}

	/// <summary>
	/// Any value other than Off kills a laser-sensitive item moving in and kills the player on
	/// entry unless Stealth is available.
	/// </summary>
	public LaserStatuses LaserStatus;

	public LaserStatuses PrevLaserStatus;

	/// <summary>
	/// Builds a short label from the slot's row and column, e.g. r=2, c=5 gives "r2c5".
	/// </summary>
	public string DescribeSlot()
	{
		return "r" + slot.r.ToString() + "c" + slot.c;
	}

	/// <summary>
	/// Uses the world position of the first floor object, not the grid slot.
	/// </summary>
	public string DescribeCoord()
	{
		return "x" + goFloors[0].transform.position.x.ToString() + "y" + goFloors[0].transform.position.y.ToString();
	}

	/// <summary>
	/// Unity's Random.value, a float from 0 to 1 inclusive.
	/// </summary>
	public float GetRandIndex()
	{
		return UnityEngine.Random.value;
	}

	/// <summary>
	/// Replaces both floor and item with new objects. A Floor-role type fills the floor and gives
	/// the item Empty defaults; any other role fills the item and puts a Space floor under it. On
	/// null, the error is logged and the old floor and item stay.
	/// </summary>
	public void SetFloorAndItemType(csBlockTypeData btd)
	{
		if (btd == null)
		{
			Debug.LogError("Null BTD.");
			return;
		}
		floor = new csFloor();
		item = new csItem();
		if (btd.role == csStatics.blockTypeRoles.Floor)
		{
			btd.PopulateFloor(floor);
			csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Empty).PopulateItemDefaults(item);
		}
		else
		{
			csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Space).PopulateFloor(floor);
			btd.PopulateItemDefaults(item);
		}
		// The item is a new object, so the back-link to this cell must be set again.
		item.parentBlock = this;
		_bNeedsUpdating = true;
	}

	/// <summary>
	/// Copies types and item variables into the existing floor and item, so both must already exist
	/// (for example after SetFloorAndItemType).
	/// </summary>
	public void SetFloorAndItem(csBlock bl)
	{
		floor.SetFloorType(bl.floor.blockTypeName);
		item.SetItemType(bl.item.blockTypeName);
		item.SetItemVariables(bl.item);
		item.parentBlock = this;
	}

	/// <summary>
	/// Returns true only when the moving item dies on arrival at a trap or void. Otherwise it
	/// returns false and the item is copied into destBlock, or it is absorbed into water. Either
	/// way, itemBlock is emptied.
	/// </summary>
	public static bool MoveItemIntoBlock(csBlock itemBlock, csBlock destBlock)
	{
		// A trap only kills when it is still in its "Default" state and the mover is
		// trap-sensitive.
		if (itemBlock.item.killedByTrap && destBlock.item.blockTypeName == csStatics.blockTypeNames.Trap && destBlock.item.status == "Default")
		{
			itemDiesInThisBlock(itemBlock, destBlock);
			return true;
		}
		if (destBlock.floor.blockTypeName == csStatics.blockTypeNames.Void)
		{
			itemDiesInThisBlock(itemBlock, destBlock);
			return true;
		}
		if (itemBlock.item.killedByLaser && destBlock.LaserStatus != LaserStatuses.Off)
		{
			// Sets the source cell's item burning before the copy below, so the move still goes
			// ahead.
			itemBlock.CatchFire();
		}
		bool itemArrives = true;
		if (destBlock.floor.blockTypeName == csStatics.blockTypeNames.Water)
		{
			// Cats enter water like any other item, while walls fill it in: Wall leaves a HalfWall
			// cell and HalfWall leaves plain Space. In both of those cases the mover does not
			// arrive.
			switch (itemBlock.item.blockTypeName)
			{
			case csStatics.blockTypeNames.Cat:
				break;
			case csStatics.blockTypeNames.Wall:
				destBlock.SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.HalfWall));
				itemArrives = false;
				break;
			case csStatics.blockTypeNames.HalfWall:
				destBlock.SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Space));
				itemArrives = false;
				break;
			}
		}
		if (itemArrives)
		{
			destBlock.item.SetItemType(itemBlock.item.blockTypeName);
			destBlock.item.SetItemVariables(itemBlock.item);
		}
		// Compared by reference, so an item moved onto the player's cell is handled as the player
		// touching it.
		if (csGirl.GetBlock() == destBlock)
		{
			destBlock.PlayerHitThis(bPlayerHasJustMoved: false);
		}
		destBlock.item.parentBlock = destBlock;
		destBlock._bNeedsUpdating = true;
		// Runs even when the item did not arrive, because a wall absorbed by water is used up.
		csBlock.RemoveItem(itemBlock);
		return false;
	}

	/// <summary>
	/// Empties the cell by setting the item type to Empty; the item object itself is kept.
	/// </summary>
	public static void RemoveItem(csBlock block)
	{
		if (block == null)
		{
			Debug.LogError("No block in remove item.");
			return;
		}
		block.item.SetItemType(csStatics.blockTypeNames.Empty);
		// Emptying is expected to clear containsCat, so a true value here is logged as an error.
		if (block.item.containsCat)
		{
			Debug.LogError("Why is there still a cat here?");
		}
		block._bNeedsUpdating = true;
	}

	public void ClearTempVariables()
	{
		_TimeLastMoved = 0;
	}

	/// <summary>
	/// Burns for 150 ticks, against 100 for CatchFire, and does not ignite the player. A cell
	/// already burning keeps its timer, so repeated hits do not prolong it.
	/// </summary>
	public void HitByLaser()
	{
		if (item.status != "Burning")
		{
			item.status = "Burning";
			_bNeedsUpdating = true;
			item._iItemCounter = 150;
		}
	}

	/// <summary>
	/// Ashen for 30 ticks; a cell already ashen keeps its timer.
	/// </summary>
	public void TurnToAsh()
	{
		if (item.status != "Ashen")
		{
			item.status = "Ashen";
			_bNeedsUpdating = true;
			item._iItemCounter = 30;
		}
	}

	/// <summary>
	/// Ignites the player too if standing here; a cell already burning keeps its timer.
	/// </summary>
	public void CatchFire()
	{
		if (item.status != "Burning")
		{
			item.status = "Burning";
			_bNeedsUpdating = true;
			item._iItemCounter = 100;
			if (IsGirlHere())
			{
				csGirl.CatchFire(true);
			}
		}
	}

	/// <summary>
	/// The player here always catches fire. A fire-sensitive item starts burning, while any other
	/// item, including Empty, is replaced by a Fire item.
	/// </summary>
	public void SpreadFire()
	{
		Debug.Log("spread fire..." + slot.r + " " + slot.c);
		if (IsGirlHere())
		{
			csGirl.CatchFire(true);
		}
		if (item.killedByFire)
		{
			CatchFire();
		}
		else
		{
			item.SetItemType(csStatics.blockTypeNames.Fire);
			_bNeedsUpdating = true;
		}
	}

	/// <summary>
	/// Compares row and column rather than object identity.
	/// </summary>
	public bool IsGirlHere()
	{
		csBlock girlBlock = csGirl.GetBlock();
		if (girlBlock.slot.r == slot.r && girlBlock.slot.c == slot.c)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Runs when the player steps next to this cell. Clearing reactsToProximity makes the trigger
	/// fire once.
	/// </summary>
	public void proximityAction()
	{
		if (item.blockTypeName != csStatics.blockTypeNames.Chest)
		{
			// A resting mine starts a 30-tick countdown unless the Slippers passive power is
			// available.
			if (item.blockTypeName == csStatics.blockTypeNames.Mine && item.status == "Default" && !csPowerManager.GetPassivePowerFromName(csPowerManager.PassivePowerNames.Slippers).available)
			{
				csSounds.PlaySound(csSounds.SoundNames.Beep);
				item._iItemCounter = 30;
				item.status = "Ticking";
				item.reactsToProximity = false;
				_bNeedsReRendering = true;
			}
		}
		else if (item.status == "Default")
		{
			// A resting chest starts a 40-tick opening.
			item._iItemCounter = 40;
			item.status = "Opening";
			item.reactsToProximity = false;
			csSounds.PlaySound(csSounds.SoundNames.PickingLock);
		}
	}

	/// <summary>
	/// Called once per tick. The whole item block runs only while _iItemCounter is above 0, so 0
	/// means "no timer". The blocks are separate ifs, so one item can match more than one, for
	/// example a Trap whose status is Burning. The crumbly-floor countdown after it runs
	/// independently of the item counter.
	/// </summary>
	public void CounterActions()
	{
		if (item._iItemCounter > 0)
		{
			if (item.status == "Trapped")
			{
				item._iItemCounter--;
				// The item dies at 1, not 0, so a count of 5 kills after 4 ticks.
				if (item._iItemCounter == 1)
				{
					Dies(CauseOfItemDeath.Confinement);
					csBlock.RemoveItem(this);
				}
			}
			if (item.blockTypeName == csStatics.blockTypeNames.Trap)
			{
				item._iItemCounter--;
				_bNeedsUpdating = true;
				if (item.status == "Defusing")
				{
					item.killsOnTouch = false;
					// Also fires at 1, so the trap becomes Defused one tick before the counter
					// would run out.
					if (item._iItemCounter == 1)
					{
						item.status = "Defused";
						Dies(CauseOfItemDeath.Defused);
						csSounds.PlaySound(csSounds.SoundNames.TrapSnap);
					}
				}
				// These statuses are set by itemDiesInThisBlock with a counter of 20, so the
				// sprung trap is cleared 19 ticks later.
				if (item.status == "KillBear" || item.status == "KillSpider" || item.status == "KillHatchling" || item.status == "KillBull" || item.status == "KillWolf")
				{
					if (item._iItemCounter == 1)
					{
						Debug.Log("remove trap");
						csBlock.RemoveItem(this);
					}
				}
			}
			if (item.blockTypeName == csStatics.blockTypeNames.Mine)
			{
				item._iItemCounter--;
				_bNeedsUpdating = true;
				// Three 30-tick stages: Ticking, then Ticking2, then Explode, so a triggered mine
				// blows up about 90 ticks after the proximity trigger.
				if (item.status == "Ticking")
				{
					if (item._iItemCounter == 0)
					{
						_bNeedsReRendering = true;
						csSounds.PlaySound(csSounds.SoundNames.Beep);
						item.status = "Ticking2";
						item._iItemCounter = 30;
					}
				}
				else if (item.status == "Ticking2")
				{
					if (item._iItemCounter == 0)
					{
						_bNeedsReRendering = true;
						csSounds.PlaySound(csSounds.SoundNames.Beep);
						item.status = "Explode";
						item._iItemCounter = 30;
					}
				}
				else if (item.status == "Explode" && item._iItemCounter == 0)
				{
					_bNeedsReRendering = true;
					csSounds.PlaySound(csSounds.SoundNames.Explode);
					csBlockInteractions.Explode(this);
				}
			}
			// PreExplode is entered through movedAction with a counter of 10, so the bomb blows up
			// 10 ticks after its fourth move.
			if (item.blockTypeName == csStatics.blockTypeNames.Bomb && item.status == "PreExplode")
			{
				item._iItemCounter--;
				if (item._iItemCounter == 0)
				{
					csSounds.PlaySound(csSounds.SoundNames.Explode);
					csBlockInteractions.Explode(this);
				}
			}
			if (item.blockTypeName == csStatics.blockTypeNames.Chest)
			{
				item._iItemCounter--;
				_bNeedsUpdating = true;
				// Opening runs 40 ticks, then Open runs 30 ticks, and after that the chest turns
				// into a Power item.
				if (item._iItemCounter == 0)
				{
					if (item.status == "Opening")
					{
						csSounds.PlaySound(csSounds.SoundNames.OpeningChest);
						item._iItemCounter = 30;
						item.status = "Open";
					}
					else if (item.status == "Open")
					{
						item.SetItemType(csStatics.blockTypeNames.Power);
					}
				}
			}
			// Fire turns to Fire_Ash when its counter runs out, and ash is removed when its own
			// counter runs out. Both use the counter that the item type sets.
			if (item.blockTypeName == csStatics.blockTypeNames.Fire)
			{
				item._iItemCounter--;
				if (item._iItemCounter == 0)
				{
					Debug.Log("Fire burned to ash");
					item.SetItemType(csStatics.blockTypeNames.Fire_Ash);
					_bNeedsUpdating = true;
				}
			}
			else if (item.blockTypeName == csStatics.blockTypeNames.Fire_Ash)
			{
				item._iItemCounter--;
				if (item._iItemCounter == 0)
				{
					Debug.Log("Ash burned to nothing");
					csBlock.RemoveItem(this);
				}
			}
			// Melts only at zero or higher temperature, and only when at least one neighbour is
			// lower than height 2. Height steps down with the counter, e.g. 300 gives 2, 200 gives
			// 1 and 100 gives 0; the cube is removed at 0.
			if (item.blockTypeName == csStatics.blockTypeNames.IceCube && csCurrentLevel._iTemperature >= 0 && IsExposed())
			{
				item._iItemCounter--;
				_bNeedsUpdating = true;
				if (item._iItemCounter > 250)
				{
					item.height = 2f;
				}
				else if (item._iItemCounter > 125)
				{
					item.height = 1f;
				}
				else
				{
					item.height = 0f;
				}
				if (item._iItemCounter == 0)
				{
					csBlock.RemoveItem(this);
				}
			}
			if (item.status == "Burning")
			{
				item._iItemCounter--;
				if (item._iItemCounter == 0)
				{
					if (item.blockTypeName == csStatics.blockTypeNames.Wood || item.blockTypeName == csStatics.blockTypeNames.HalfWood)
					{
						csSounds.PlaySound(csSounds.SoundNames.SmashWood);
					}
					Dies(CauseOfItemDeath.KilledByFire);
					// Emptying the cell can change laser paths, so a laser update is requested.
					// The counter is set to 50 before the item is removed.
					csBlockInteractions.Need_UpdateLasers = true;
					item._iItemCounter = 50;
					csBlock.RemoveItem(this);
				}
			}
			if (item.blockTypeName == csStatics.blockTypeNames.Sand)
			{
				// Lowers height by 0.05 per tick, but never below heightDesire or 0, e.g. from 1.0
				// to 0.5 takes 10 ticks. A target of 0 or less removes the sand on the first such
				// tick. Once the target is reached, the counter is zeroed to stop processing.
				if (item.heightDesire != item.height)
				{
					item.height -= 0.05f;
					_bNeedsUpdating = true;
					item.height = Mathf.Max(new float[3] { item.height, item.heightDesire, 0f });
					if (item.heightDesire <= 0f)
					{
						csBlockInteractions.Need_UpdateLasers = true;
						csBlock.RemoveItem(this);
					}
				}
				else
				{
					item._iItemCounter = 0;
				}
			}
		}
		// Only a crumbly floor whose countdown has been started (set to 60 by PlayerHitThis)
		// counts down here.
		if (!(floor.floorCounter > 0f) || floor.blockTypeName != csStatics.blockTypeNames.Space_Crumbly)
		{
			return;
		}
		floor.floorCounter--;
		_bNeedsUpdating = true;
		if (floor.floorCounter == 0f)
		{
			// Records which item type fell.
			floor.floorStatus = "Kill" + item.blockTypeName;
			// Passes this cell as the killing block, so the falling copies start at this cell's
			// own position.
			Dies(CauseOfItemDeath.KilledByVoid, this);
			csBlock.RemoveItem(this);
			SetFloorAndItemType(csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Void));
			csBlockInteractions.Need_CheckWaterPairs = true;
			// The cell is now a void, so a player standing on it is processed again.
			if (csGirl.GetBlock() == this)
			{
				PlayerHitThis(bPlayerHasJustMoved: false);
			}
		}
	}

	/// <summary>
	/// True if any of the four neighbours holds an item lower than 2; slot.neighs must hold four
	/// entries with blocks.
	/// </summary>
	public bool IsExposed()
	{
		for (int i = 0; i < 4; i++)
		{
			if (slot.neighs[i].block.item.height < 2f)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Handles an item's death while it is still in place, before the caller empties the cell.
	/// Losing a cat or gold counts only for void and fire deaths. In Random game type a different
	/// prompt is shown and nothing is counted. Killing a monster always scores, and killing a bear
	/// also checks the win state.
	/// </summary>
	public void Dies(CauseOfItemDeath cause, csBlock killingBlock = null)
	{
		_bNeedsUpdating = true;
		if (cause == CauseOfItemDeath.KilledByVoid || cause == CauseOfItemDeath.KilledByFire)
		{
			if (item.containsCat)
			{
				if (csCurrentLevel._gameType != csCurrentLevel.GameTypes.Random)
				{
					csCurrentLevel._DeadCount_Cats++;
					csPanelManager._.ShowPrompt(csDialogs.promptNames.DeadCat);
					csPanelManager.ShowTogglablePanel(csPanelManager.PanelStates.WarnImpossible, hide: false);
				}
				else
				{
					csPanelManager._.ShowPrompt(csDialogs.promptNames.DeadCatOnRandom);
				}
			}
			if (item.blockTypeName == csStatics.blockTypeNames.Gold)
			{
				if (csCurrentLevel._gameType != csCurrentLevel.GameTypes.Random)
				{
					csCurrentLevel._DeadCount_Gold++;
					csPanelManager._.ShowPrompt(csDialogs.promptNames.DeadGold);
					csPanelManager.ShowTogglablePanel(csPanelManager.PanelStates.WarnImpossible, hide: false);
				}
				else
				{
					csPanelManager._.ShowPrompt(csDialogs.promptNames.DeadGoldOnRandom);
				}
			}
		}
		if (item.monster)
		{
			csAgentManager.MonsterDied();
			csCurrentLevel._Count_Score += item.iPointsWhenKill;
			csSounds.PlaySound(csSounds.SoundNames.MonsterAaargh);
			if (item.blockTypeName == csStatics.blockTypeNames.Bear)
			{
				csCurrentLevel.CheckWinState(csCurrentLevel.WinEvents.KillMonster);
			}
		}
		if (cause == CauseOfItemDeath.KilledByTrap)
		{
			csSounds.PlaySound(csSounds.SoundNames.TrapSnap);
		}
		if (cause != CauseOfItemDeath.KilledByVoid)
		{
			return;
		}
		// StartCoroutine runs CoFall up to its first yield at once, so the falling copies are made
		// before the caller empties this cell.
		csMain._.StartCoroutine(CoFall(this, killingBlock));
	}

	/// <summary>
	/// Both blocks must be non-null, otherwise it logs and ends. It clones five item visuals from
	/// fallingBlock and places them at killingBlock's matching objects. The clones move by +0.8 on
	/// z each frame for 25 frames, 20 units in all, and are then destroyed.
	/// </summary>
	public IEnumerator CoFall(csBlock fallingBlock, csBlock killingBlock)
	{
		if (fallingBlock == null)
		{
			Debug.LogError("Falling block not set.");
			yield break;
		}
		if (killingBlock == null)
		{
			Debug.LogError("Killing block not set.");
			yield break;
		}
		int[] itemIndices = new int[5] { 1, 3, 4, 5, 7 };
		List<GameObject> fallingBlocks = new List<GameObject>();
		foreach (int itemIndex in itemIndices)
		{
			GameObject copy = UnityEngine.Object.Instantiate(fallingBlock.goItems[itemIndex]);
			copy.transform.position = killingBlock.goItems[itemIndex].transform.position;
			fallingBlocks.Add(copy);
		}
		for (int i = 0; i < 25; i++)
		{
			foreach (GameObject copy in fallingBlocks)
			{
				copy.transform.position += new Vector3(0f, 0f, 0.8f);
			}
			yield return 0;
		}
		foreach (GameObject copy in fallingBlocks)
		{
			UnityEngine.Object.Destroy(copy);
		}
	}

	/// <summary>
	/// Runs the item's per-move behaviour; a null, empty or unknown action does nothing.
	/// </summary>
	public void movedAction()
	{
		if (item.movedAction != null)
		{
			switch (item.movedAction)
			{
			default:
				return;
			case "":
				return;
			case "Shrink":
				// A counter of 1 restarts the sand handling in CounterActions. The target drops by
				// 0.5 but never below 0, e.g. 1.0 becomes 0.5.
				item._iItemCounter = 1;
				item.heightDesire -= 0.5f;
				if (item.heightDesire < 0f)
				{
					item.heightDesire = 0f;
				}
				_bNeedsUpdating = true;
				csBlockInteractions.Need_UpdateLasers = true;
				break;
			case "Tick":
				// Each move beeps and advances a bomb one stage: Default, Tick1, Tick2, Tick3. The
				// move after Tick3 arms PreExplode with 10 ticks.
				csSounds.PlaySound(csSounds.SoundNames.Beep);
				if (item.status == "Default")
				{
					item.status = "Tick1";
				}
				else if (item.status == "Tick1")
				{
					item.status = "Tick2";
				}
				else if (item.status == "Tick2")
				{
					item.status = "Tick3";
				}
				else if (item.status == "Tick3")
				{
					item._iItemCounter = 10;
					item.status = "PreExplode";
				}
				_bNeedsReRendering = true;
				_bNeedsUpdating = true;
				break;
			}
		}
	}

	/// <summary>
	/// Applies everything that happens when the player occupies this cell. bPlayerHasJustMoved is
	/// true for the player's own step and false when the cell changed under the player. That flag
	/// gates mirror flipping, slide continuation, and the whole tail from water effects to
	/// neighbour proximity.
	/// </summary>
	public void PlayerHitThis(bool bPlayerHasJustMoved)
	{
		Debug.Log("PlayerHitThis");
		// Monsters and lethal items or floors kill the player, except a trap when the Slippers
		// power is held.
		if ((item.monster || item.killsOnTouch || floor.killsOnTouch) && (item.blockTypeName != csStatics.blockTypeNames.Trap || !csPowerManager.HasPassivePower(csPowerManager.PassivePowerNames.Slippers)))
		{
			if (item.deathDescription != csGirl.CauseOfLiveOver.None)
			{
				csGirl.LifeOver(item.deathDescription);
			}
			else
			{
				csGirl.LifeOver(floor.deathDescription);
			}
		}
		if (floor.killsOnTouch)
		{
			csGirl.LifeOver(floor.deathDescription);
		}
		// A lit cell kills the player unless Stealth is available or the item here is a Shooter.
		if (LaserStatus != LaserStatuses.Off && !csPowerManager.GetPassivePowerFromName(csPowerManager.PassivePowerNames.Stealth).available && item.blockTypeName != csStatics.blockTypeNames.Shooter)
		{
			csGirl.LifeOver(csGirl.CauseOfLiveOver.Burned);
		}
		if (floor.slidy && item.height == 0f && !csGirl._bGrabbing)
		{
			// A positive slide direction forces a move that way. Otherwise a fresh step keeps
			// going in the last direction unless Skates are held.
			int slideDirection = floor.GetSlideDirection();
			if (slideDirection > 0)
			{
				csGirl.PlayerMove(slideDirection, false, false);
			}
			else if (bPlayerHasJustMoved && !csPowerManager.HasPassivePower(csPowerManager.PassivePowerNames.Skates))
			{
				csGirl.PlayerMove(csGirl._iLastDir, false, false);
			}
		}
		if (item.collectable)
		{
			csCurrentLevel._Count_Score += item.iPointsWhenKill;
		}
		csGirl.myHeight = item.height;
		// The player's position is snapped only when no pull is in progress.
		if (csBlockInteractions.blPull == null)
		{
			csGirl.MoveGirlToCoord(true);
		}
		switch (item.blockTypeName)
		{
		case csStatics.blockTypeNames.Gold:
			csSounds.PlaySound(csSounds.SoundNames.Kerching);
			csCurrentLevel._Count_Gold++;
			csPanel_SideGame._.UpdateGold(csCurrentLevel._Count_Gold, csBlockManager.levelData.goldTarget);
			csBlock.RemoveItem(this);
			csSounds.PlaySound(csSounds.SoundNames.Kerching);
			csCurrentLevel.CheckWinState(csCurrentLevel.WinEvents.GetGold);
			csPanelManager._.ShowPrompt(csDialogs.promptNames.GetGold);
			break;
		case csStatics.blockTypeNames.Cat:
		case csStatics.blockTypeNames.Cat_Sleeping:
			csBloomEffect.Spawn(csGirl.go.transform.position);
			csCurrentLevel._Count_Cats++;
			csPanel_SideGame._.UpdateCats(csCurrentLevel._Count_Cats, csBlockManager.levelData.catTarget);
			Debug.Log("cat count: " + csBlockManager.GetCount_CatsAndGold());
			Debug.Log("contCat? " + item.containsCat);
			csBlock.RemoveItem(this);
			Debug.Log("cat count: " + csBlockManager.GetCount_CatsAndGold());
			Debug.Log("contCat? " + item.containsCat);
			csSounds.PlaySound(csSounds.SoundNames.Meow);
			Debug.Log("chk wn stt");
			csCurrentLevel.CheckWinState(csCurrentLevel.WinEvents.GetCats);
			csPanelManager._.ShowPrompt(csDialogs.promptNames.GetCat);
			break;
		case csStatics.blockTypeNames.Power:
		case csStatics.blockTypeNames.Cloner:
		case csStatics.blockTypeNames.Defuse:
		case csStatics.blockTypeNames.Dig:
		case csStatics.blockTypeNames.Freezer:
		case csStatics.blockTypeNames.Heater:
		case csStatics.blockTypeNames.Jump:
		case csStatics.blockTypeNames.Push:
		case csStatics.blockTypeNames.Pull:
		case csStatics.blockTypeNames.Shift:
		case csStatics.blockTypeNames.Skates:
		case csStatics.blockTypeNames.Slippers:
		case csStatics.blockTypeNames.Stealth:
		case csStatics.blockTypeNames.CatFood:
		case csStatics.blockTypeNames.Spiral:
		case csStatics.blockTypeNames.All:
			csPowerManager.GainPower(item.blockTypeName);
			csBlock.RemoveItem(this);
			break;
		case csStatics.blockTypeNames.Fire:
			// Ignites the player only if not already burning (_iBurning below 0) and the fire's
			// status is not "Ash".
			if (item.status != "Ash" && csGirl._iBurning < 0)
			{
				csGirl.CatchFire(true);
			}
			break;
		case csStatics.blockTypeNames.Mirror:
			// Mirrors flip only on the player's own step. Swapping the item defaults changes the
			// beam path, so the lasers are recalculated.
			if (bPlayerHasJustMoved)
			{
				csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Mirror_Flipped).PopulateItemDefaults(item);
				csBlockInteractions.Need_UpdateLasers = true;
				_bNeedsUpdating = true;
			}
			break;
		case csStatics.blockTypeNames.Mirror_Flipped:
			if (bPlayerHasJustMoved)
			{
				csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Mirror).PopulateItemDefaults(item);
				csBlockInteractions.Need_UpdateLasers = true;
				_bNeedsUpdating = true;
			}
			break;
		case csStatics.blockTypeNames.Trap:
			// A defused trap is picked up and adds one to the Trap active power.
			if (item.status == "Defused")
			{
				csSounds.PlaySound(csSounds.SoundNames.TrapGet);
				csPowerManager.GetActivePowerFromName(csPowerManager.ActivePowerNames.Trap).quantity++;
				csPanel_SideGame._.UpdatePowerQuantities();
				csBlock.RemoveItem(this);
			}
			break;
		}
		switch (floor.blockTypeName)
		{
		case csStatics.blockTypeNames.Water:
			if (csGirl._iBurning > 0)
			{
				csSounds.PlaySound(csSounds.SoundNames.Quench);
				csGirl.CatchFire(false);
			}
			break;
		case csStatics.blockTypeNames.Space_Crumbly:
			// A crumbly floor starts a 60-tick countdown only from its idle value of -1 and only
			// without Slippers.
			if (!csPowerManager.HasPassivePower(csPowerManager.PassivePowerNames.Slippers) && floor.floorCounter == -1f)
			{
				csSounds.PlaySound(csSounds.SoundNames.Crumble);
				floor.floorCounter = 60f;
			}
			break;
		}
		if (!bPlayerHasJustMoved)
		{
			return;
		}
		if (floor.slidy && csGirl.myHeight == 0f)
		{
			// Sliding starts on slidy ground at height 0, except on Ice whose item is not
			// pullable. Skates leave the player in control.
			if (item.pullable || floor.blockTypeName != csStatics.blockTypeNames.Ice)
			{
				csGirl.isSliding = true;
				if (!csPowerManager.HasPassivePower(csPowerManager.PassivePowerNames.Skates))
				{
					csGirl._bControlling = false;
				}
				else
				{
					csGirl._bControlling = true;
				}
			}
		}
		else if (csGirl.isSliding)
		{
			csGirl.isSliding = false;
			csGirl._bControlling = true;
		}
		// Entering water strips Slippers and Stealth, and collected cats escape.
		if (floor.blockTypeName == csStatics.blockTypeNames.Water)
		{
			if (csPowerManager.HasPassivePower(csPowerManager.PassivePowerNames.Slippers))
			{
				csPanel_SideGame._bUpdateCounters = true;
				csPowerManager.LosePassivePower(csPowerManager.PassivePowerNames.Slippers);
				csPanelManager._.ShowPrompt(csDialogs.promptNames.SlippersInWater);
			}
			if (csPowerManager.HasPassivePower(csPowerManager.PassivePowerNames.Stealth))
			{
				csPanel_SideGame._bUpdateCounters = true;
				csPowerManager.LosePassivePower(csPowerManager.PassivePowerNames.Stealth);
				csPanelManager._.ShowPrompt(csDialogs.promptNames.StealthInWater);
			}
			if (csCurrentLevel._Count_Cats > 0)
			{
				csMain._.StartCoroutine(csGirl.CatEscapeGirl());
			}
			csSounds.PlaySound(csSounds.SoundNames.Splash);
		}
		if (item.blockTypeName == csStatics.blockTypeNames.Tree)
		{
			csPanelManager._.ShowPrompt(csDialogs.promptNames.HitTree);
		}
		// Neighbours that react to proximity, such as resting mines and chests, are triggered;
		// slot.neighs must hold four entries.
		for (int i = 0; i < 4; i++)
		{
			csBlock neighbour = slot.neighs[i].block;
			if (neighbour.item.reactsToProximity)
			{
				neighbour.proximityAction();
			}
		}
	}

	/// <summary>
	/// Decides what happens to blPrevious's item as it moves into blDeath. The checks run in order
	/// and later ones override earlier ones, so laser beats fire, trap and void; e.g. a void floor
	/// under a beam gives KilledByLaser. Returns false when the item ends up placed in blDeath and
	/// true otherwise. blPrevious is emptied in every case.
	/// </summary>
	public static bool itemDiesInThisBlock(csBlock blPrevious, csBlock blDeath)
	{
		CauseOfItemDeath causeOfItemDeath = CauseOfItemDeath.None;
		if (blDeath.floor.blockTypeName == csStatics.blockTypeNames.Void)
		{
			causeOfItemDeath = CauseOfItemDeath.KilledByVoid;
		}
		if (blDeath.item.blockTypeName == csStatics.blockTypeNames.Trap)
		{
			causeOfItemDeath = CauseOfItemDeath.KilledByTrap;
		}
		if (blDeath.item.blockTypeName == csStatics.blockTypeNames.Fire)
		{
			causeOfItemDeath = CauseOfItemDeath.KilledByFire;
		}
		if (blDeath.LaserStatus != LaserStatuses.Off)
		{
			causeOfItemDeath = CauseOfItemDeath.KilledByLaser;
		}
		// Requested on every call, whatever the outcome.
		csBlockInteractions.Need_UpdateLasers = true;
		bool result = true;
		if (causeOfItemDeath != CauseOfItemDeath.None)
		{
			blPrevious.Dies(causeOfItemDeath, blDeath);
			if (causeOfItemDeath == CauseOfItemDeath.KilledByVoid)
			{
				// A "Kill" status plus the type records which creature died; on a trap it selects
				// the KillBear-style branch in CounterActions.
				blDeath.floor.floorStatus = "Kill" + blPrevious.item.blockTypeName;
			}
			else
			{
				blDeath.item.status = "Kill" + blPrevious.item.blockTypeName;
			}
			blDeath._bNeedsUpdating = true;
			if (blDeath.item.blockTypeName == csStatics.blockTypeNames.Trap)
			{
				Debug.Log("thing died in Trap");
				// Sprung traps clear themselves 19 ticks later through CounterActions.
				blDeath.item._iItemCounter = 20;
			}
		}
		else if (blDeath.floor.blockTypeName == csStatics.blockTypeNames.Water)
		{
			switch (blPrevious.item.blockTypeName)
			{
			// A HalfWall destroys whatever was in the water and leaves an empty Space cell. A Wall
			// also turns the water to Space, but leaves a HalfWall on it.
			case csStatics.blockTypeNames.HalfWall:
				if (blDeath.item.blockTypeName != csStatics.blockTypeNames.Empty)
				{
					blDeath.Dies(CauseOfItemDeath.KilledByWater);
				}
				csBlock.RemoveItem(blDeath);
				blDeath.floor.SetFloorType(csStatics.blockTypeNames.Space);
				break;
			case csStatics.blockTypeNames.Wall:
				if (blDeath.item.blockTypeName != csStatics.blockTypeNames.Empty)
				{
					blDeath.Dies(CauseOfItemDeath.KilledByWater);
				}
				blDeath.floor.SetFloorType(csStatics.blockTypeNames.Space);
				blDeath.item.SetItemType(csStatics.blockTypeNames.HalfWall);
				break;
			// Wood floats, turning the water to Space with the wood on top.
			case csStatics.blockTypeNames.HalfWood:
				blDeath.floor.SetFloorType(csStatics.blockTypeNames.Space);
				blDeath.item.SetItemType(csStatics.blockTypeNames.HalfWood);
				result = false;
				break;
			case csStatics.blockTypeNames.Wood:
				blDeath.floor.SetFloorType(csStatics.blockTypeNames.Space);
				blDeath.item.SetItemType(csStatics.blockTypeNames.Wood);
				result = false;
				break;
			// Gold, cats and ice cubes are placed on the water and the floor stays water.
			case csStatics.blockTypeNames.Gold:
				blDeath.item.SetItemType(csStatics.blockTypeNames.Gold);
				result = false;
				break;
			case csStatics.blockTypeNames.Cat:
				blDeath.item.SetItemType(csStatics.blockTypeNames.Cat);
				csSounds.PlaySound(csSounds.SoundNames.AngryCat);
				result = false;
				break;
			case csStatics.blockTypeNames.IceCube:
				blDeath.item.SetItemType(csStatics.blockTypeNames.IceCube);
				result = false;
				break;
			case csStatics.blockTypeNames.Sand:
				// Sand is placed with a target height of 0 and its moved action runs straight
				// away.
				blDeath.item.SetItemType(csStatics.blockTypeNames.Sand);
				blDeath.item.heightDesire = 0f;
				blDeath.movedAction();
				result = false;
				break;
			// These types change nothing here, and result stays true, so the item is simply
			// removed.
			case csStatics.blockTypeNames.Chest:
				break;
			case csStatics.blockTypeNames.Fixed:
				break;
			case csStatics.blockTypeNames.HalfFixed:
				break;
			case csStatics.blockTypeNames.Fire:
				break;
			case csStatics.blockTypeNames.Fire_Ash:
				break;
			case csStatics.blockTypeNames.Tree:
				break;
			}
			// A monster carries its own floor and item into the water cell, overwriting the water
			// floor.
			if (blPrevious.item.monster)
			{
				blDeath.SetFloorAndItem(blPrevious);
				result = false;
			}
		}
		csBlock.RemoveItem(blPrevious);
		return result;
	}
}
