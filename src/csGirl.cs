/*
 * Runs the player character as static state on one spawned object: her position on the slot grid,
 * facing, pose, sliding and grabbing flags, and the burn and stealth counters. Reset creates or
 * reuses that object and puts her at the board centre. PlayerMove decides each step from block
 * heights, slippery floors and any held power key, then starts RollBlocksDelay on csMain to carry
 * out the travel. The UsePower, FinishedPower and KeyUp_Arrow handlers handle the press and
 * release side of each power. LifeOver plays sounds and hands over to CoLifeOver, which ends play,
 * stores first-win rewards and picks the next panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public partial class csGirl : MonoBehaviour
{
    /// <summary>
    /// Used as the first and second index into csBlockManager.slots by GetBlock; Reset sets both to
    /// half the level size, rounded down.
    /// </summary>
    public static int r;
    public static int c;
    /// <summary>
    /// The single girl object. Reset creates it once and reuses it after that, and most methods
    /// here dereference it without a null check, so Reset must run first.
    /// </summary>
    public static GameObject go;
    /// <summary>
    /// Created on demand by ShowBlockChoiceIndicator and destroyed when that method hides it.
    /// </summary>
    public static GameObject goPullIndicator;
    public static GameObject goCloneTypeIndicator;
    public static GameObject goItemFire;
    public static GameObject goPoseStand;
    public static GameObject goPosePush;
    /// <summary>
    /// Recomputed on every PlayerMove from GetGirlsHeight. It is compared with the next block's
    /// item height, and Push, Pull and Shift need it to be zero.
    /// </summary>
    public static float myHeight;
    /// <summary>
    /// Offset applied per unit of item height in the orthographic view. It is zero in perspective,
    /// where GetGirlPositionFromBlock moves z instead.
    /// </summary>
    public static Vector3 itemHeightOffset;
    public static csSlot girlSlot;

    /// <summary>
    /// Small negative z added to every position so the girl is drawn in front of the block she
    /// stands on.
    /// </summary>
    public static Vector3 towardsCam;
    public static int quadrant;
    /// <summary>
    /// Burn countdown ticked by ProcessGirl. CatchFire(true) sets it to 200, so she dies Burned 200
    /// ticks later. -1 means not burning, because the counter only decreases while it is above
    /// zero.
    /// </summary>
    public static int _iBurning;
    /// <summary>
    /// Stealth blink counter that ProcessGirl cycles down from 15.
    /// </summary>
    public static int _iStealthFlash;
    public static string _Status;
    /// <summary>
    /// Direction number of the last step. Reset sets it to 3, and sliding reuses it to lock the
    /// direction.
    /// </summary>
    public static int _iLastDir = -1;
    public static bool _bControlling;
    public static bool isSliding;
    public static bool wasSliding;
    public static bool _bGrabbing;
    /// <summary>
    /// When true, holding a pull block does not turn her to face backwards as she moves.
    /// </summary>
    public static bool _bPullPushing;
    /// <summary>
    /// Set when Cloner is pressed on B. An arrow release while B is held clears it. If it is still
    /// set when B is released, FinishedPowerB clones with direction -1.
    /// </summary>
    public static bool _bCancelClone;
    public static string _sCauseOfPause;
    public static bool _isMoving;
    public static animModels animModel;
    public static animModels prevAnimModel;
    /// <summary>
    /// These three values hand the step to RollBlocksDelay. The coroutine handle is kept so
    /// CoLifeOver can stop a step that is under way.
    /// </summary>
    public static Vector2 rollBlocks_slotDiff;
    public static Vector2 rollBlocks_travelDir;
    public static Coroutine rollBlocks_coroutine;
    /// <summary>
    /// Set by Start to the scene's instance.
    /// </summary>
    public static csGirl _;

    /// <summary>
    /// Pose states. Reset uses Stand, Push and Pull switch to Grab, and releasing a power key turns
    /// Grab back into Stand.
    /// </summary>
    public enum animModels
    {
        None,
        Stand,
        Grab,
        Fall,
        
    }
    /// <summary>
    /// Win, Quit, Restart, Next and Previous are non-death exits, which CoLifeOver treats with
    /// invincibleOn set. LifeOver plays no sound for those or for LostGoldCat.
    /// </summary>
    public enum CauseOfLiveOver
    {
        None,
        Wolfed,
        Eaten,
        Spidered,
        Gored,
        Trapped,
        Stuck,
        Shot,
        Fell,

        Burned,
        Exploded,

        LostGoldCat,

        Win,
        Quit,
        Restart,
        Next,
        Previous,
    }

    /// <summary>
    /// Keeps the scene instance in the static field so instance members such as CoResumeSliding can
    /// be reached from static code.
    /// </summary>
    public void Start()
    {
        _ = this;
    }

    /// <summary>
    /// Creates the girl the first time only, with the 2D prefab when the board is orthographic.
    /// Every call then recentres her, faces her in direction 3, drops any pulled block, puts out
    /// fire, resets the pose and sliding state, and touches her start block. For example, a level
    /// size of 9 gives r = c = FloorToInt(4.5) = 4.
    /// </summary>
    public static void Reset()
    {
        if (go == null)
        {
            go = Instantiate(Resources.Load<GameObject>(csBlockRendering.Ortho ? "2DPrefabs/Girl" : "Prefabs/Girl"));
            go.name = "Girl";
            itemHeightOffset = csBlockRendering.Ortho ? new Vector3(-0.1f, 0.3f, 0f) : new Vector3(0f, 0f, 0f);
            // Parenting her to the board makes her localPosition relative to the board, which is
            // the space GetGirlPositionFromBlock works in.
            go.transform.SetParent(csBoard._.transform);

            // The two pose children, one standing and one pushing, are looked up by name under the
            // prefab.
            goPoseStand = go.transform.Find("Girl").gameObject;
            goPosePush = go.transform.Find("Girl_Push").gameObject;

            goItemFire = go.transform.Find("ItemFire").gameObject;
            goItemFire.SetActive(false);
        }

        r = Mathf.FloorToInt(csBlockManager.levelSize * 0.5f);
        c = r;
        _isMoving = false;
        _iLastDir = 3;

        go.transform.localScale = csBlockManager.scale * 1.2f;
        towardsCam = new Vector3(0f, 0f, -0.1f);

        // This has to run before the position is computed, because GetGirlPositionFromBlock adds
        // the camera quadrant offset that UpdateQuadrant sets.
        UpdateQuadrant(GetBlock());
        Debug.Log("quad! " + quadrant);

        go.transform.localPosition = GetGirlPositionFromBlock(GetBlock());
        csCamera.ZoomInOnGirl();
        csHelpers.RotateGoByDirNumber(go, _iLastDir);
        csBlockInteractions.DropPullBlock();

        // Sets _iBurning to -1 and hides the flame, so a fire from the previous attempt cannot
        // count down on the new one.
        CatchFire(false);

        prevAnimModel = animModels.None;
        animModel = animModels.Stand;

        isSliding = false;

        // Passes false for the start block, while ArrivedInNewBlock passes true for blocks she
        // reaches by moving.
        GetBlock().PlayerHitThis(false);

        // None hides the clone icon.
        Render_SetCloneType(csStatics.blockTypeNames.None);
    }
    /// <summary>
    /// Overload taking a direction name. It converts the name to a direction number and leaves
    /// passivelyShoved false.
    /// </summary>
    public static void PlayerMove(string dir, bool checkPlayerControl)
    {
        PlayerMove(csHelpers.GetDirNumFromDirection(dir), checkPlayerControl);
    }

    /// <summary>
    /// Returns the height of the item on the block. A negative floor height replaces it entirely,
    /// so a pit with floor -1 gives -1 whatever the item is. The cast truncates toward zero, so an
    /// item height of 1.5 gives 1.
    /// </summary>
    public static int GetGirlsHeight(csBlock curBlock)
    {
        float height = curBlock.item.height;
        if (curBlock.floor.floorHeight < 0)
        {
            height = curBlock.floor.floorHeight;
        }
        return (int)height;
    }
    /// <summary>
    /// Called once per game tick. It runs the burn countdown first, then the stealth blink. While
    /// Stealth is held, the counter drops by one per call: she is hidden when it reaches 3 and
    /// shown again when it reaches 0, then it restarts at 15. That leaves her hidden for three
    /// ticks of every fifteen. Without Stealth, any hidden girl is shown again.
    /// </summary>
    public static void ProcessGirl()
    {
        if (_iBurning > 0)
        {
            _iBurning--;
            if (_iBurning == 0)
            {
                // Zero is reached only by counting down from 1, so the idle value of -1 never
                // triggers this.
                LifeOver(CauseOfLiveOver.Burned);
            }
        }

        if (csPowerManager.HasPassivePower(csPowerManager.PassivePowerNames.Stealth))
        {
            _iStealthFlash--;
            if (_iStealthFlash <= 0)
            {
                _iStealthFlash = 15;
                go.SetActive(true);
                return;
            }

            if (_iStealthFlash == 3)
            {
                go.SetActive(false);
                return;
            }
        } else if (!go.activeInHierarchy)
        {
            go.SetActive(true);
        }
    }

    /// <summary>
    /// Turning fire on restarts the 200-tick countdown, even if she was already burning.
    /// </summary>
    public static void CatchFire(bool fireOn = true)
    {
        if (fireOn)
        {
            _iBurning = 200;
            goItemFire.SetActive(true);
        }
        else
        {
            _iBurning = -1;
            goItemFire.SetActive(false);
        }
    }

    /// <summary>
    /// Releasing A only turns the Grab pose back to Stand.
    /// </summary>
    public static void FinishedPowerA()
    {
        if (animModel == animModels.Grab)
        {
            animModel = animModels.Stand;
        }
    }
    /// <summary>
    /// Runs when B is released. A Trap is set on her current block, with a denied sound if it
    /// cannot be placed. For Cloner, the indicator is hidden, and if no arrow was released while B
    /// was held, Clone gets -1 instead of a direction. After that, for every power, the pose
    /// returns to Stand, any pulled block is dropped and the indicator is hidden. So a pull started
    /// with B lasts only while B is held.
    /// </summary>
    public static void FinishedPowerB()
    {
        ActivePower curPwB = csPowerManager.currentPowerPair.bAction;

        if (curPwB.available)
        {
            switch (curPwB.name)
            {
                case csPowerManager.ActivePowerNames.Trap:
                    if(!csBlockInteractions.SetTrap(GetBlock(), curPwB))
                    {
                        csSounds.PlaySound(csSounds.SoundNames.Denied);
                    }
                 break;
                case csPowerManager.ActivePowerNames.Cloner:
                    ShowBlockChoiceIndicator(false);
                    if (_bCancelClone)
                    {
                        csBlockInteractions.Clone(GetBlock(), -1);
                    }
                    break;
            }
        }

        if (animModel == animModels.Grab)
        {
            animModel = animModels.Stand;
        }

        if (csBlockInteractions.blPull != null)
        {
            Debug.Log("Released B - drop pull blok.");
            csBlockInteractions.DropPullBlock();
        }
        ShowBlockChoiceIndicator(false);
    }
    /// <summary>
    /// Releasing an arrow while Cloner is held on B clones in that direction. It also clears
    /// _bCancelClone so the release of B does not clone a second time.
    /// </summary>
    public static void KeyUp_Arrow(int dir)
    {
        if (csInputs.Key_PowerB() && csPowerManager.currentPowerPair.bAction.available)
        {
            switch (csPowerManager.currentPowerPair.bAction.name)
            {
                case csPowerManager.ActivePowerNames.Cloner:
                    _bCancelClone = false;
                    csBlockInteractions.Clone(GetBlock(), dir);
                    break;
            }
        }
    }
    public static void ResumeSliding()
    {
    }
    /// <summary>
    /// Waits one frame, then repeats a move in the last direction with the player-control check on.
    /// </summary>
    public IEnumerator CoResumeSliding()
    {
        yield return 0;
        PlayerMove(_iLastDir, true);
    }
    /// <summary>
    /// Works out a single step. It ignores the call while a step is already animating, and finds
    /// the neighbour in direction dir. Sliding can override the direction. With no power key,
    /// height and floor decide the step; a held power key lets that power decide instead. Finally
    /// it sets her facing and, only if the move is allowed, starts RollBlocksDelay, which does the
    /// travel. passivelyShoved marks moves forced on her: climbing limits, slide starts and power
    /// keys are all ignored for them.
    /// </summary>
    public static void PlayerMove(int dir, bool checkPlayerControl, bool passivelyShoved = false)
    {
        if (_isMoving) { return; }
        csBlock curBlk = GetBlock();
        Vector2 dirVector = csHelpers.GetVectorFromDirNumber(dir);
        // dirVector.y moves the first slot index and dirVector.x the second.
        int nextR = csHelpers.constrainWrapBc(r + (int)dirVector.y);
        int nextC = csHelpers.constrainWrapBc(c + (int)dirVector.x);

        csBlock nextBlk = csBlockManager.slots[nextR][nextC].block;
        bool moveAllowed = true;

        bool rotateOnPassiveFail = false;

        // Cleared on every step and set again only by a successful push or pull.
        _bGrabbing = false;

        // A slide ends on a floor that is not slidy, or on any block with an item on it.
        if (isSliding)
        {
            // if we were sliding, but aren't any more, stop sliding.
            if (!(curBlk.floor.slidy) || curBlk.item.height > 0f)
            {
                Debug.Log("Stopped from sliding.");
                isSliding = false;
            }
        }

        // Without Skates, a sliding girl keeps her last direction whatever key was pressed. Shoves
        // and calls with checkPlayerControl false can still change it.
        if (checkPlayerControl && isSliding)
        {
            if (!csPowerManager.GetPassivePowerFromName(csPowerManager.PassivePowerNames.Skates).available && !passivelyShoved)
            {
                dir = _iLastDir;
            }
        }

        _iLastDir = dir;
        myHeight = GetGirlsHeight(curBlk);
        // For example, an item of height 2 ahead while she stands at 0 gives 2, which is too high
        // to climb. Height 1 gives 1, which she can still step onto.
        float nextBlockHeightAdvantage = nextBlk.item.height - myHeight;

        ActivePower actionPower = null;
        // B is checked after A, so B wins when both keys are held.
        if (!passivelyShoved)
        {
            if (csInputs.Key_PowerA() && csPowerManager.currentPowerPair.aAction.available)
            {
                actionPower = csPowerManager.currentPowerPair.aAction;
            }
            if (csInputs.Key_PowerB() && csPowerManager.currentPowerPair.bAction.available)
            {
                actionPower = csPowerManager.currentPowerPair.bAction;
            }
        }

        if (actionPower == null)
        {
            // She can climb at most one unit. A forced shove skips this limit.
            if (nextBlockHeightAdvantage > 1f && !passivelyShoved)
            {
                // Failed to climb to a new adjacent block.
                moveAllowed = false;
                isSliding = false;
            } else if (nextBlk.floor.slidy && nextBlk.item.height == 0f && !passivelyShoved)
                {
                // Start sliding.
                isSliding = true;
                csSounds.PlaySound(csSounds.SoundNames.Skidding);
                
            }
            else
            {
                // Walking on normal floor
                isSliding = false;
                if (csPowerManager.GetPassivePowerFromName(csPowerManager.PassivePowerNames.Slippers).available)
                {
                    csSounds.PlaySound(csSounds.SoundNames.SoftFootstep);
                }
                else
                {
                    csSounds.PlaySound(csSounds.SoundNames.Footstep);
                }
            }
        }
        else
        {
            // By default she moves only if she is already sliding, so Defuse and any power not
            // listed leave a slide running without starting a step.
            moveAllowed = isSliding;
            switch (actionPower.name)
            {
                case csPowerManager.ActivePowerNames.Defuse:
                    break;
                case csPowerManager.ActivePowerNames.Dig:
                    // Actual action happens on keypress
                    moveAllowed = true;
                    break;
                case csPowerManager.ActivePowerNames.Shift:
                    // Row of blocks slides all one step.
                    if (myHeight != 0f || isSliding)
                    {
                        csSounds.PlaySound(csSounds.SoundNames.Denied);
                    }
                    else
                    {
                        csBlockInteractions.ShiftBlocks(curBlk, dir);
                    }
                    break;
                case csPowerManager.ActivePowerNames.Jump:
                    // Player dives two blocks ahead if it's open
                    if (nextBlockHeightAdvantage < 1f)
                    {
                        csSounds.PlaySound(csSounds.SoundNames.Denied);
                    }
                    else
                    {
                        moveAllowed = true;
                        csBlock toBlock = csBlockInteractions.Jump(curBlk, dirVector);
                        if (toBlock != null)
                        {
                            nextBlk = toBlock;
                        }
                    }
                    break;
                case csPowerManager.ActivePowerNames.Push:
                    // Player walks into a single solid block with action key down and pushes it one block away.
                    if (nextBlk.item.killsOnTouch || nextBlk.item.squashable)
                    {
                        moveAllowed = true;
                    }
                    else if (myHeight == 0f)
                    {
                        animModel = animModels.Grab;
                        // If there is something blocking push path to push, cannot go anywhere.
                        if (csBlockInteractions.PushBlocks(curBlk, dir, false))
                        {
                            Debug.Log("Push says: move girl.");
                            moveAllowed = true;
                            _bGrabbing = true;

                            // After a successful push, Ice stops her sliding while any other slidy
                            // floor starts it.
                            if (curBlk.floor.blockTypeName == csStatics.blockTypeNames.Ice)
                            {
                                isSliding = false;
                            }
                            else if (curBlk.floor.slidy)
                            {
                                isSliding = true;
                            }
                        }
                        else
                        {
                            Debug.Log("Push failed: don't move girl.");
                            csSounds.PlaySound(csSounds.SoundNames.Denied);
                        }
                    }
                    break;
                case csPowerManager.ActivePowerNames.Pull:
                    animModel = animModels.Grab;
                    // With no block held, she grabs the block in front of her at ground level
                    // without moving and delays the next move by 3. rotateOnPassiveFail makes sure
                    // she still turns toward that block. When a block is already held, PullBlocks
                    // decides whether she steps back.
                    if (csBlockInteractions.blPull == null)
                    {
                        // no block is being pulled - start a pull now, without moving
                        if (myHeight == 0f && !isSliding)
                        {
                            if (csBlockInteractions.StartPullingBlock(curBlk, dir))
                            {
                                Debug.Log("StartPull - don't move.");
                                rotateOnPassiveFail = true;
                                isSliding = false;
                                ShowBlockChoiceIndicator(false);
                                KeyPressTimer.DelayNextPlayerMove(3f);
                                moveAllowed = false;
                            }
                            else
                            {
                                Debug.Log("StartPull action negated.");
                                csSounds.PlaySound(csSounds.SoundNames.Denied);
                            }
                        }
                    }
                    else
                    {
                        if (csBlockInteractions.PullBlocks(curBlk, dir, nextBlockHeightAdvantage))
                        {
                            isSliding = false;
                            moveAllowed = true;
                            _bGrabbing = true;
                        }
                        else
                        {
                            Debug.Log("Pull action negated.");
                            csSounds.PlaySound(csSounds.SoundNames.Denied);
                        }
                    }
                    break;
            }
        }
        int appliedDir = _iLastDir;
        if (moveAllowed)
        {
            // While she drags a block, the facing is reversed, so she walks backwards and keeps
            // facing it.
            if (csBlockInteractions.blPull != null && !_bPullPushing)
            {
                appliedDir = csHelpers.GetOppositeDir(appliedDir);
            }
            csHelpers.RotateGoByDirNumber(go, appliedDir);
        }
        else
        {
            // player wont be moving this turn, but still might turn
            isSliding = false;

            // The facing rule in the comment below also applies to the step that starts a pull,
            // through rotateOnPassiveFail.
            if(csBlockInteractions.blPull == null || rotateOnPassiveFail)
            // Keep the girl's facing unchanged while she is pulling a block -
            // the block she's pulling is the most important thing and she
            // should always be facing it.
            {
                csHelpers.RotateGoByDirNumber(go, appliedDir);
            }
        }
        if (moveAllowed)
        {
            // only tell the pull block to start animating when the move
            // is guaranteed - otherwise, tell it to animate on the
            // RollBlocks only if it's due to move
            if (csBlockInteractions.blPull != null)
            {
                csBlockInteractions.AnimatePullBlock();
            }
            // The difference is measured to the real destination, so a Jump covers two slots here.
            rollBlocks_slotDiff = csHelpers.GetVecBetweenBlocks(curBlk, nextBlk);
            rollBlocks_travelDir = dirVector;
            rollBlocks_coroutine = csMain._.StartCoroutine(RollBlocksDelay());
        }
    }

    /// <summary>
    /// Key-press side of the A powers. Dig and Defuse act here, while PlayerMove only allows the
    /// step.
    /// </summary>
    public static void UsePowerA()
    {
        ActivePower curPwA = csPowerManager.currentPowerPair.aAction;

        if (curPwA.available)
        {
            switch (curPwA.name)
            {
                case csPowerManager.ActivePowerNames.Defuse:
                    // girl defuses neighbouring traps
                    csBlockInteractions.DefuseNeighbourTraps(GetBlock());
                    break;
                case csPowerManager.ActivePowerNames.Dig:
                    csBlockInteractions.DigBlock(GetBlock());
                    break;
                case csPowerManager.ActivePowerNames.Push:
                    animModel = animModels.Grab;
                    break;
                case csPowerManager.ActivePowerNames.Freezer:
                    csBlockInteractions.FreezeAll();
                    break;
                case csPowerManager.ActivePowerNames.Pull:
                    break;
            }
        }
    }
    public static void UsePowerB()
    {
        ActivePower curPwB = csPowerManager.currentPowerPair.bAction;

        if (curPwB.available)
        {
            switch (curPwB.name)
            {
                case csPowerManager.ActivePowerNames.Shift:
                    break;
                case csPowerManager.ActivePowerNames.Wall:
                    // Create a wall block in girls position
                    csBlockInteractions.PutBlock(GetBlock());
                    break;
                case csPowerManager.ActivePowerNames.Pull:
                    animModel = animModels.Grab;
                    ShowBlockChoiceIndicator(true);
                    break;
                case csPowerManager.ActivePowerNames.Defuse:
                    break;
                case csPowerManager.ActivePowerNames.Trap:
                    // The choice indicator appears only while traps remain.
                    if (curPwB.quantity > 0)
                    {
                        ShowBlockChoiceIndicator(true);
                    }
                    break;
                case csPowerManager.ActivePowerNames.Cloner:
                    // The indicator appears only when no clone type is stored yet. Pressing always
                    // arms the direction-less clone that FinishedPowerB performs.
                    if(curPwB.cloneType == csStatics.blockTypeNames.None)
                    {
                        ShowBlockChoiceIndicator(true);
                    }
                    _bCancelClone = true;
                    break;
                case csPowerManager.ActivePowerNames.Heater:
                    csBlockInteractions.HeatAll();
                    break;
                case csPowerManager.ActivePowerNames.Spiral:
                    csBlockInteractions.StartSpiral();
                    break;
            }
        }
    }
    /// <summary>
    /// The indicator is created once, at the girl's position, rotation and scale, and is parented
    /// to the board. After Destroy, Unity's overloaded null comparison lets a later show create a
    /// new one.
    /// </summary>
    public static void ShowBlockChoiceIndicator(bool show)
    {
        if (show)
        {
            if (goPullIndicator == null)
            {
                goPullIndicator = Instantiate(Resources.Load<GameObject>("Prefabs/PullIndicator").gameObject, go.transform.parent);
                goPullIndicator.transform.position = go.transform.position;
                goPullIndicator.transform.rotation = go.transform.rotation;
                goPullIndicator.transform.localScale = go.transform.localScale;
            }
        } else
        {
            if(goPullIndicator != null)
            {
                Destroy(goPullIndicator);
            }
        }
    }

    /// <summary>
    /// The block in the slot she currently occupies.
    /// </summary>
    public static csBlock GetBlock()
    {
        return csBlockManager.slots[r][c].block;
    }
    /// <summary>
    /// Sets quadrant to 4 and copies that entry of quadrantOffsets to the camera.
    /// GetGirlPositionFromBlock then adds the offset.
    /// </summary>
    public static void UpdateQuadrant(csBlock block)
    {
        quadrant = 4;
        csCamera.camQuadrantOffset = csBlockRendering.quadrantOffsets[quadrant];
    }
    /// <summary>
    /// With justHeight set, only z is updated, so x and y keep whatever value an animation gave
    /// them.
    /// </summary>
    public static void MoveGirlToCoord(bool justHeight = false)
    {
        if (justHeight)
        {
            Vector3 locPos = go.transform.localPosition;
            locPos.z = GetGirlPositionFromBlock(GetBlock()).z;
            go.transform.localPosition = locPos;
        }
        else
        {
            go.transform.localPosition = GetGirlPositionFromBlock(GetBlock());
        }
    }
    /// <summary>
    /// The base is the slot position plus the camera offset and towardsCam. Orthographic boards add
    /// the raw item height times itemHeightOffset, ignoring the floor. Perspective boards subtract
    /// half a block of z per height unit. For example, height 2 with blockSize 1 gives z -1.0,
    /// toward the camera, while a pit of -1 gives +0.5, away from it.
    /// </summary>
    public static Vector3 GetGirlPositionFromBlock(csBlock newBlock)
    {
        Vector3 pos = newBlock.slot.pos2 + csCamera.camQuadrantOffset + towardsCam;
            
        if (csBlockRendering.Ortho)
        {
            pos = pos + newBlock.item.height * itemHeightOffset;
            return pos;
        }
        int height = GetGirlsHeight(newBlock);
        pos.z -= height * csBlockManager.blockSize * 0.5f;
        return pos;
    }
    public static bool WouldPlayerWantToGoHere(csBlock bl)
    {
        // A block is wanted only if its item can be passed, neither its item nor its floor kills
        // on touch, and its floor is not Void.
        if (bl.item.allowPass && !bl.item.killsOnTouch && !bl.floor.killsOnTouch && bl.floor.blockTypeName != csStatics.blockTypeNames.Void)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Picks a random safe direction and moves with the control check off. A true result means a
    /// direction was chosen and PlayerMove was called, not that the step happened.
    /// </summary>
    public static bool MoveToASafeNeighbour(csBlock bl)
    {
        List<int> neighSafe = GetSafeNeighbours(bl);
        if (neighSafe.Count > 0)
        {
            PlayerMove(neighSafe[UnityEngine.Random.Range(0, neighSafe.Count)], false);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Direction numbers run from 1 to 4 and map to neighs[0] through neighs[3]. An empty list
    /// means no neighbour is wanted.
    /// </summary>
    public static List<int> GetSafeNeighbours(csBlock bl)
    {
        List<int> result = new List<int>();
        for (int j = 1; j <= 4; j++)
        {
            if (WouldPlayerWantToGoHere(bl.slot.neighs[j - 1].block))
            {
                result.Add(j);
            }
        }

        return result;
    }
    /// <summary>
    /// Moves the girl and the main camera by the same whole number of screens, so the view of her
    /// does not change.
    /// </summary>
    public static void SnapScreen(Vector2 vec)
    {
        Vector3 offset = new Vector3(vec.x * csBlockManager.screenSizeMetres, vec.y * csBlockManager.screenSizeMetres, 0);
        go.transform.localPosition += offset;
        Camera.main.transform.position += offset;
    }
    /// <summary>
    /// Triggers the new block's hit with true, then lets the agents take their turn after her move.
    /// </summary>
    public static void ArrivedInNewBlock()
    {
        csBlockManager.slots[r][c].block.PlayerHitThis(true);
        csAgentManager.AfterGirlMoves();
    }
    /// <summary>
    /// Plays the sounds for the cause and, for Fell, also starts the fall animation. Every cause
    /// then goes through CoLifeOver.
    /// </summary>
    public static void LifeOver(CauseOfLiveOver causeOfLifeOver)
    {
        switch (causeOfLifeOver)
        {
            case CauseOfLiveOver.Wolfed:
                csSounds.PlaySound(csSounds.SoundNames.WolfEating);
                csSounds.PlaySound(csSounds.SoundNames.Scream);
                break;
            case CauseOfLiveOver.Eaten:
                csSounds.PlaySound(csSounds.SoundNames.MonsterEating);
                csSounds.PlaySound(csSounds.SoundNames.Scream);
                break;
            case CauseOfLiveOver.Spidered:
                csSounds.PlaySound(csSounds.SoundNames.SpiderEating);
                csSounds.PlaySound(csSounds.SoundNames.Scream);
                break;
            case CauseOfLiveOver.Gored:
                csSounds.PlaySound(csSounds.SoundNames.Moo);
                csSounds.PlaySound(csSounds.SoundNames.Scream);
                break;
            case CauseOfLiveOver.Trapped:
                csSounds.PlaySound(csSounds.SoundNames.TrapSnap);
                csSounds.PlaySound(csSounds.SoundNames.Scream);
                break;
            case CauseOfLiveOver.Stuck:
                csSounds.PlaySound(csSounds.SoundNames.Scream);
                break;
            case CauseOfLiveOver.Shot:
                csSounds.PlaySound(csSounds.SoundNames.Laser);
                csSounds.PlaySound(csSounds.SoundNames.Scream);
                break;
            case CauseOfLiveOver.Fell:
                Debug.Log("FALL!");
                csSounds.PlaySound(csSounds.SoundNames.Scream);
                csMain._.StartCoroutine(CoGirlFall());
                break;
            case CauseOfLiveOver.Burned:
                csSounds.PlaySound(csSounds.SoundNames.Scream);
                break;
            case CauseOfLiveOver.Exploded:
                csSounds.PlaySound(csSounds.SoundNames.Scream);
                break;
        }
        csMain._.StartCoroutine(CoLifeOver(causeOfLifeOver));
    }

    /// <summary>
    /// Only the first call while a level is playing does anything, so a second death in the same
    /// moment is ignored. It stops control and any step in progress, waits a second, refreshes the
    /// side panel and resets the powers, then settles rewards and the next panel.
    /// </summary>
    public static IEnumerator CoLifeOver(CauseOfLiveOver causeOfLifeOver)
    {
        if (!csCurrentLevel._bPlaying)
        {
            yield break;
        }
        csCurrentLevel._bPlaying = false;
        _bControlling = false;
        _sCauseOfPause = causeOfLifeOver.ToString();

        // Stopping the step coroutine here and clearing _isMoving lets PlayerMove run again after
        // a restart.
        if (rollBlocks_coroutine != null) csMain._.StopCoroutine(rollBlocks_coroutine);
        _isMoving = false;
        isSliding = false;
        yield return new WaitForSeconds(1f);
        csPanel_SideGame._.UpdateAll();
        csPowerManager.ResetPowers();

        bool invincibleOn = false;
        switch (causeOfLifeOver)
        {
            case CauseOfLiveOver.Win:
            case CauseOfLiveOver.Quit:
            case CauseOfLiveOver.Restart:
            case CauseOfLiveOver.Next:
            case CauseOfLiveOver.Previous:
                invincibleOn = true;
                break;
        }
        if (causeOfLifeOver == CauseOfLiveOver.Win)
        {
            AnalyticsEvent.LevelComplete(csCurrentLevel.currentLevelNum);

            // Show the win panel.
            csPanelManager.changePanel(csPanelManager.PanelStates.WinLevel);
            // If a standard level has not been completed before, register it and add its rewards.
            csLevelData curLevel = csLevelManager.levelData[csCurrentLevel.currentLevelNum - 1];
            // Rewards and the completed count are added only the first time a standard level is
            // won; editor and random boards register nothing. The completed flag is also saved
            // under the level id.
            if (csCurrentLevel._gameType == csCurrentLevel.GameTypes.StandardLevels && !curLevel.completed)
            {
                curLevel.completed = true;

                // The totals are cumulative. For example, a CatCount of 5 plus a catTarget of 3
                // stores 8.
                PlayerPrefs.SetInt("Completed_" + csBlockManager.levelData.id, 1);

                int CatCt = PlayerPrefs.GetInt("CatCount", 0);
                CatCt += csLevelManager.levelData[csCurrentLevel.currentLevelNum - 1].catTarget;
                PlayerPrefs.SetInt("CatCount", CatCt);

                int GoldCt = PlayerPrefs.GetInt("GoldCount", 0);
                GoldCt += csLevelManager.levelData[csCurrentLevel.currentLevelNum - 1].goldTarget;
                PlayerPrefs.SetInt("GoldCount", GoldCt);

                int lvlCompCt = PlayerPrefs.GetInt("CompletedCount", 0);
                lvlCompCt += 1;
                PlayerPrefs.SetInt("CompletedCount", lvlCompCt);
            }
        }

        csBlockManager.ClearScreenEffects();
        // In invincible mode, deaths stop here after the screen effects are cleared, and play goes
        // on: she is playing again, so she can move and a later life-over still counts. Win, Quit,
        // Restart, Next and Previous still continue.
        if (csMain.invincible && !invincibleOn)
        {
            csCurrentLevel._bPlaying = true;
            yield break;
        }
        // Next and Previous also reach the default branch. With invincibleOn set, they show the
        // lose panel and log no failure.
        switch (causeOfLifeOver)
        {
            case CauseOfLiveOver.Win:
                csSounds.PlaySound(csSounds.SoundNames.Congrats);
                _Status = "Win";
                // In random play, a win advances the stage. Quit, Restart and deaths each cost a
                // life there.
                if (csCurrentLevel._gameType == csCurrentLevel.GameTypes.Random)
                {
                    csCurrentLevel.AdvanceRPStage();
                }
                break;
            case CauseOfLiveOver.Quit:
                switch (csCurrentLevel._gameType)
                {
                    case csCurrentLevel.GameTypes.StandardLevels:
                        csPanelManager.changePanel(csPanelManager.PanelStates.LevelSelect);
                        break;
                    case csCurrentLevel.GameTypes.Random:
                        Debug.Log("LifeOver > Quit > Rand");
                        csCurrentLevel.LoseRPLife();
                        csPanelManager.changePanel(csPanelManager.PanelStates.RandomPlay);
                        break;
                    case csCurrentLevel.GameTypes.Editor:
                        csPanelManager.changePanel(csPanelManager.PanelStates.Editor);
                        break;
                }
                break;
            case CauseOfLiveOver.Restart:
                if (csCurrentLevel._gameType == csCurrentLevel.GameTypes.Random)
                {
                    csCurrentLevel.LoseRPLife();
                }
                csMain._.RestartLevel();
                break;
            default:
                csPanelManager.changePanel(csPanelManager.PanelStates.LoseLevel);
                csPanel_LoseLevel._.OnShown(csDialogs.GetDeathMessage(causeOfLifeOver), invincibleOn);
                if (!invincibleOn)
                {
                    AnalyticsEvent.LevelFail(csCurrentLevel.currentLevelNum);
                }
                if (csCurrentLevel._gameType == csCurrentLevel.GameTypes.Random)
                {
                    csCurrentLevel.LoseRPLife();
                }
                break;
        }
    }

    /// <summary>
    /// Shows the cat prompt, then every 0.2 seconds starts a new copy of itself while the cat count
    /// is above zero. Each pass turns her block's item into a Cat, lowers the count and moves the
    /// agent. If the block already holds a Cat, the count stays the same and the check simply
    /// repeats.
    /// </summary>
    public static IEnumerator CatEscapeGirl()
    {
        Debug.Log("TODO - make cat flee!");
        csPanelManager._.ShowPrompt(csDialogs.promptNames.CatInWater);

        csBlock curBlock = GetBlock();

        if (csCurrentLevel._Count_Cats > 0)
        {
            Debug.Log("Cats to escape: " + csCurrentLevel._Count_Cats);
            if(curBlock.item.blockTypeName != csStatics.blockTypeNames.Cat)
            {
                csCurrentLevel._Count_Cats--;
                csPanel_SideGame._.UpdateCats(csCurrentLevel._Count_Cats, csBlockManager.levelData.catTarget);
                curBlock.item.SetItemType(csStatics.blockTypeNames.Cat);
                csAgentManager.Move(curBlock);
            }
            yield return new WaitForSeconds(0.2f);
            csMain._.StartCoroutine(CatEscapeGirl());
        }
    }
    /// <summary>
    /// Over 30 frames she moves 0.3 per frame along +z, away from the camera, 9 units in all. It
    /// stops early once the panel leaves Playing.
    /// </summary>
    public static IEnumerator CoGirlFall()
    {
        Debug.Log("CoGirlFall");
        for (int frame = 0; frame < 30; frame++)
        {
            go.transform.position += new Vector3(0f, 0f, 0.3f);
            if(csPanelManager.panelState != csPanelManager.PanelStates.Playing)
            {
                yield break;
            }
            yield return 0;
        }
        yield break;
    }

    /// <summary>
    /// The indicator child is found on first use. The icon path comes from the enum name, so Ice
    /// loads Images/BlockIcons/Icon_Ice. If no sprite is found, the previous sprite is kept.
    /// </summary>
    public static void Render_SetCloneType(csStatics.blockTypeNames btn)
    {
        if(goCloneTypeIndicator == null)
        {
            goCloneTypeIndicator = go.transform.Find("CloneTypeIndicator").gameObject;
        }
        if(btn == csStatics.blockTypeNames.None)
        {
            goCloneTypeIndicator.SetActive(false);
        } else
        {
            goCloneTypeIndicator.SetActive(true);

            Sprite spr = Resources.Load<Sprite>("Images/BlockIcons/Icon_" + btn);
            if (spr != null)
            {
                goCloneTypeIndicator.GetComponent<SpriteRenderer>().sprite = spr;
            }
        }
    }

    /// <summary>
    /// Does nothing if Reset has not created her yet.
    /// </summary>
    public static void HideGirl()
    {
        if(go != null)
        {
            go.SetActive(false);
        }
    }
}
