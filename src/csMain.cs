/*
 * Runs the game as a single controller object that survives scene loads: it starts shared systems
 * once and moves between the animation, level-select and game scenes and panels. BeginLife is the
 * shared path for starting or restarting a round: it picks level data by game type and rebuilds
 * the board. While the Playing panel is shown, Update runs the per-frame loop: debug keys,
 * held-key movement through KeyPressTimer, power keys and a board tick once a second, then agent
 * processing, rendering and player processing. KeyPressTimer limits held-key moves to one per 0.3
 * seconds for each direction.
 */
using UnityEngine;
using System.Collections;

public class csMain : MonoBehaviour
{
	/// <summary>
	/// Singleton set in Start. A later copy destroys itself, so only the first instance keeps
	/// running across scenes.
	/// </summary>
	public static csMain _;
	public bool demo;
	public static bool invincible;
	public static bool muteMusic;
	void Start()
	{
		Application.targetFrameRate = 30;
		// A duplicate is destroyed before any setup runs, so the setup below happens only once.
		if(_ != null)
		{
			Destroy(gameObject);
			return;
		}
		UnityEngine.Analytics.AnalyticsEvent.GameStart();
		DontDestroyOnLoad(this);
		_ = this;
		// Level numbers are 1-based, as shown by the levelData[chosenLevel-1] lookup in
		// FinishedSelectingLevel.
		csCurrentLevel.currentLevelNum = 1;
		csBlockRendering.Initialise();
		csStatics.LoadData();
		csLevelManager.LoadLevelData();
		csPanelManager.changePanel(csPanelManager.PanelStates.None);
		PlayAnimation_Darkness();
		csMusicManager._.StartMusic(csMusicManager.MusicTypes.Main);
	}
	public void GotoLevelSelect()
	{
		csPanelManager.changePanel(csPanelManager.PanelStates.LevelSelect);
	}
	public void PlayAnimation_OpeningScene()
	{
		csMusicManager._.StartMusic(csMusicManager.MusicTypes.Lullaby, true);
		// Fades the black overlay to col_BlackTrans while the opening animation scene loads.
		StartCoroutine(csHelpers.CoFadeImage(csPanelManager._.imageBlack.GetComponent<UnityEngine.UI.Image>(), Color.black, csHelpers.col_BlackTrans, 100));
		csCamera._.ShowBackdrop(false);
		csPanelManager.changePanel(csPanelManager.PanelStates.None);
		UnityEngine.SceneManagement.SceneManager.LoadScene("Anim_OpeningScene");
	}
	public void FinishAnimation_OpeningScene()
	{
		Debug.Log("fin anim - op scen.");
		StartCoroutine(csHelpers.CoFadeImage(csPanelManager._.imageBlack.GetComponent<UnityEngine.UI.Image>(), Color.black, csHelpers.col_BlackTrans, 100));
		UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
		// The LevelSelect panel is requested after the Game scene load is issued.
		csPanelManager.changePanel(csPanelManager.PanelStates.LevelSelect);
	}
	public void PlayAnimation_Darkness()
	{
		csCamera._.ShowBackdrop(true);
		StartCoroutine(csHelpers.CoFadeImage(csPanelManager._.imageBlack.GetComponent<UnityEngine.UI.Image>(), Color.black, csHelpers.col_BlackTrans, 100));
		csPanelManager.changePanel(csPanelManager.PanelStates.None);
		UnityEngine.SceneManagement.SceneManager.LoadScene("Anim_Darkness");
	}
	public void FinishAnimation_Darkness()
	{
		csDebugText.Log("Finish Anim - darkness");
		StartCoroutine(csHelpers.CoFadeImage(csPanelManager._.imageBlack.GetComponent<UnityEngine.UI.Image>(), Color.black, csHelpers.col_BlackTrans, 100));
		UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
		csPanelManager.changePanel(csPanelManager.PanelStates.Menu);
		csMusicManager._.StartMusic(csMusicManager.MusicTypes.Main, true);
	}
	public void LoadScene_LevelSelect()
	{
		csCamera._.ShowBackdrop(false);
		csMusicManager._.StartMusic(csMusicManager.MusicTypes.Tranquil, true);
		StartCoroutine(csHelpers.CoFadeImage(csPanelManager._.imageBlack.GetComponent<UnityEngine.UI.Image>(), Color.black, csHelpers.col_BlackTrans, 100));
		Debug.Log("LoadScene_LevelSelect");
		csDebugText.Log("LoadScene_LevelSelect");
		csPanelManager.panelState = csPanelManager.PanelStates.LevelSelect;
		csBlockManager.ClearLevel();
		csBlockManager.ClearScreenEffects();
		csPanelManager.SetActiveRootPanel(csPanelManager.PanelStates.None);
		// The camera is turned off one frame later by CoDisableCamera. FinishedSelectingLevel
		// turns it back on.
		UnityEngine.SceneManagement.SceneManager.LoadScene("LevelSelect");
		StartCoroutine(CoDisableCamera());
	}
	public void LoadScene_BearRun()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("BearRun");
	}
	public void FinishScene_BearRun()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
	}
	/// <summary>
	/// What Next does after a round depends on the game type. The editor returns to its panel.
	/// Random play builds another level while the state is still Playing, or shows the finished
	/// panel once won or lost. Standard levels return to level select.
	/// </summary>
	public void AfterRound_PressNext()
	{
		switch(csCurrentLevel._gameType)
		{
			case csCurrentLevel.GameTypes.Editor:
			{
				csPanelManager.changePanel(csPanelManager.PanelStates.Editor);
				break;
			}
			case csCurrentLevel.GameTypes.Random:
			{
				Debug.Log("AftRndPrsNext: " + csCurrentLevel.RPGameState.ToString());
				switch(csCurrentLevel.RPGameState)
				{
					case csCurrentLevel.RPGameStates.Playing:
					{
						csPanel_RandomPlay._.BuildRandomLevel();
						_.BeginLife();
						break;
					}
					case csCurrentLevel.RPGameStates.Won:
					case csCurrentLevel.RPGameStates.Lost:
					{
						csPanelManager.changePanel(csPanelManager.PanelStates.RandomPlay_Finished);
						break;
					}
				}
				break;
			}
			case csCurrentLevel.GameTypes.StandardLevels:
			{
				LoadScene_LevelSelect();
				break;
			}
		}
	}
	/// <summary>
	/// Yields one frame, then hides the camera.
	/// </summary>
	public IEnumerator CoDisableCamera()
	{
		yield return 0;
		csCamera._.gameObject.SetActive(false);
	}
	/// <summary>
	/// chosenLevel is 1-based, and -1 means back to the menu. A level whose status is 0 is refused
	/// with only a log entry. For example, chosenLevel 3 checks levelData[2].status.
	/// </summary>
	public void FinishedSelectingLevel(int chosenLevel)
	{
		if(chosenLevel != -1 && csLevelManager.levelData[chosenLevel-1].status == 0)
		{
			Debug.Log("Incomplete level: " + chosenLevel.ToString());
			return;
		}
		csMusicManager._.StartMusic(csMusicManager.MusicTypes.Main, true);
		StartCoroutine(csHelpers.CoFadeImage(csPanelManager._.imageBlack.GetComponent<UnityEngine.UI.Image>(), Color.black, csHelpers.col_BlackTrans, 100));
		UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
		csCamera._.gameObject.SetActive(true);
		// With -1, the Game scene still loads and the camera is turned on, but only the Menu panel
		// is shown and no level is set up.
		if(chosenLevel == -1)
		{
			csPanelManager.changePanel(csPanelManager.PanelStates.Menu);
			return;
		}
		csCurrentLevel._gameType = csCurrentLevel.GameTypes.StandardLevels;
		csCurrentLevel.currentLevelNum = chosenLevel;
		BeginGame();
	}
	public void BeginGame()
	{
    	Application.targetFrameRate = 30;
		Debug.Log("Begin Game");
		BeginLife();
	}
	public void BeginLevel()
	{
		BeginLife();
	}
	/// <summary>
	/// Clears powers, counters, board and object pools before building, so RestartLevel, BeginLevel
	/// and random play can all reuse this path. The level data comes from the editor, the
	/// random-play panel, or the level manager by current number.
	/// </summary>
	public void BeginLife()
	{
		csCurrentLevel._bPlaying = true;
		csBoard._.gameObject.SetActive(true);
		csPanelManager.changePanel(csPanelManager.PanelStates.Playing);
		csPanelManager.ShowTogglablePanel(csPanelManager.PanelStates.WarnImpossible, true);
		csPowerManager.ResetPowers();
		csCurrentLevel.ResetLevelCounters();
		csBlockManager.ClearLevel();
		csBlockRendering.ClearObjectPools();
		switch(csCurrentLevel._gameType)
		{
			case csCurrentLevel.GameTypes.Editor:
			{
				csBlockManager.levelData = csPanel_Editor._.LevelData;
				break;
			}
			case csCurrentLevel.GameTypes.Random:
			{
				csBlockManager.levelData = csPanel_RandomPlay._.LevelData;
				break;
			}
			case csCurrentLevel.GameTypes.StandardLevels:
			{
				csBlockManager.levelData = csLevelManager.GetLevel(csCurrentLevel.currentLevelNum);
				break;
			}
		}
		csBlockManager.BuildLevel(csBlockManager.levelData);
		csGirl.Reset();
		csPanel_SideGame._.UpdateAll();
		// The first board tick in Update comes 3 seconds after the round starts, and each later
		// tick 1 second apart.
		timeNextMove = Time.time + 3;
		UnityEngine.Analytics.AnalyticsEvent.LevelStart(csBlockManager.levelData.id);
		// Only standard level 1 opens the hints panel automatically.
		if(csCurrentLevel._gameType == csCurrentLevel.GameTypes.StandardLevels && csCurrentLevel.currentLevelNum == 1)
		{
			StartCoroutine(CoAutoHint());
		}
	}
	/// <summary>
	/// Captures the level number and waits 4 seconds. It opens Hints only if the same level is
	/// still being played, so a level change or the end of play during the wait cancels it.
	/// </summary>
	public IEnumerator CoAutoHint()
	{
		int thisLevel = csCurrentLevel.currentLevelNum;
		yield return new WaitForSeconds(4);
		if(thisLevel == csCurrentLevel.currentLevelNum && csCurrentLevel._bPlaying)
		{
			if(csPanelManager.panelState != csPanelManager.PanelStates.Hints)
			{
				csPanelManager.changePanel(csPanelManager.PanelStates.Hints);
			}
		}
	}
	/// <summary>
	/// The editor returns to its panel; every other game type returns to the menu.
	/// </summary>
	public void FinishGame()
	{
		switch(csCurrentLevel._gameType)
		{
			case csCurrentLevel.GameTypes.Editor:
			{
				csPanelManager.changePanel(csPanelManager.PanelStates.Editor);
				break;
			}
			default:
			{
				csPanelManager.changePanel(csPanelManager.PanelStates.Menu);
				break;
			}
		}
	}
	public void RestartLevel()
	{
		BeginLife();
	}
	/// <summary>
	/// Wraps from level 1 to the last level, which is the count of levelData.
	/// </summary>
	public void StartPreviousLevel()
	{
		csCurrentLevel.currentLevelNum--;
		if(csCurrentLevel.currentLevelNum < 1)
			csCurrentLevel.currentLevelNum = csLevelManager.levelData.Count;
		BeginLevel();
	}
	/// <summary>
	/// Time at which Update next advances the turn.
	/// </summary>
	float timeNextMove;
	void Update() 
	{
		// All processing is gated on the Playing panel, so opening Paused through the menu key
		// stops the loop until the panel changes back.
		if(csPanelManager.panelState == csPanelManager.PanelStates.Playing)
		{
			KeyPressTimer.Update();
			// Debug keys: 1 describes the board, 6 calls ResetProgress(true), 7 wins the life, 8
			// toggles invincible, and 9 grants every power.
			if(Input.GetKeyDown(KeyCode.Alpha1))
			{
				csBlockManager.Diagnostic_DescribeBoard();
				csBlockRendering.UpdateDebugLabels();
			}
			if(Input.GetKeyDown(KeyCode.Alpha6))
			{
				Debug.Log("complete all");
				csLevelManager.ResetProgress(true);
			}
			if(Input.GetKeyDown(KeyCode.Alpha7))
			{
				csGirl.LifeOver(csGirl.CauseOfLiveOver.Win);
			}
			if(Input.GetKeyDown(KeyCode.Alpha8))
			{
				invincible = !invincible;
				Debug.Log("Invinc: " + invincible.ToString());
			}
			if(Input.GetKeyDown(KeyCode.Alpha9))
			{
				csPowerManager.GainPower(csStatics.blockTypeNames.All);
			}
			// Arrow releases are passed as direction indices: 0 up, 1 right, 2 down, 3 left.
			if(csInputs.KeyUp_Up())
			{
				csGirl.KeyUp_Arrow(0);
			}
			if(csInputs.KeyUp_Right())
			{
				csGirl.KeyUp_Arrow(1);
			}
			if(csInputs.KeyUp_Down())
			{
				csGirl.KeyUp_Arrow(2);
			}
			if(csInputs.KeyUp_Left())
			{
				csGirl.KeyUp_Arrow(3);
			}
			
			// If both power keys go down in the same frame, only power A is used.
			if(csInputs.KeyDown_PowerA())
			{
				csGirl.UsePowerA();
			}
			else if(csInputs.KeyDown_PowerB())
			{
				csGirl.UsePowerB();
			}
			if(csInputs.KeyUp_PowerA())
			{
				csGirl.FinishedPowerA();
			}
			if(csInputs.KeyUp_PowerB())
			{
				csGirl.FinishedPowerB();
			}
			
			if(csInputs.KeyDown_InvokeMenu())
			{
				csPanelManager.changePanel(csPanelManager.PanelStates.Paused);
			}
			
			// Once a second: count a turn, run delayed agent processing, and check water pairs if
			// flagged.
			if(Time.time > timeNextMove)
			{
				timeNextMove = Time.time + 1;
		        csCurrentLevel._TurnCount++;
				csAgentManager.ProcessBoard_Delayed();
		    		if(csBlockInteractions.Need_CheckWaterPairs){csBlockInteractions.CheckWaterPairs();}
			}
			// Lasers are recomputed only when the level has shooters and a laser update is
			// flagged.
			if(csCurrentLevel._Count_StartShooters > 0 && csBlockInteractions.Need_UpdateLasers)
			{
				csBlockInteractions.UpdateLasers();
			}
			csAgentManager.ProcessBoard();
			csBlockRendering.RenderBlocks();
			csGirl.ProcessGirl();
		}
	}
}

/// <summary>
/// Stores the time of the last move in each direction, so held keys repeat a move only after the
/// delay.
/// </summary>
class KeyPressTimer
{
	public static float Up, Right, Down, Left = 0;
	static float delay = 0.3f;
	public static void Update()
	{
		if(csPanelManager.panelState == csPanelManager.PanelStates.Playing && csCurrentLevel._bPlaying)
		{
			// A held key moves at most once per delay. Holding Left from t=5.0 moves at 5.0, then
			// on the first frame after 5.3.
			if(csInputs.Key_Left() && Time.time - Left > delay)
			{
				csGirl.PlayerMove("left", true);
				Left = Time.time;
			}
			if(csInputs.Key_Right() && Time.time - Right > delay)
			{
				csGirl.PlayerMove("right", true);
				Right = Time.time;
			}
			if(csInputs.Key_Up() && Time.time - Up > delay)
			{
				csGirl.PlayerMove("up", true);
				Up = Time.time;
			}
			if(csInputs.Key_Down() && Time.time - Down > delay)
			{
				csGirl.PlayerMove("down", true);
				Down = Time.time;
			}
		}
		// On release, each timestamp is set to now minus the delay. On any later frame, now -
		// stamp then exceeds 0.3, so the next press moves at once.
		if(csInputs.KeyUp_Up())
		{
			Up = Time.time - delay;
		}
		if(csInputs.KeyUp_Down())
		{
			Down = Time.time - delay;
		}
		if(csInputs.KeyUp_Left())
		{
			Left = Time.time - delay;
		}
		if(csInputs.KeyUp_Right())
		{
			Right = Time.time - delay;
		}
	}
	/// <summary>
	/// f is counted in delay units: the next move is allowed once Time.time passes now + f*0.3. f=1
	/// leaves the stamps at now, giving 0.3 s; f=3 sets now+0.6, giving 0.9 s.
	/// </summary>
	public static void DelayNextPlayerMove(float f)
	{
		f = (f - 1f) * delay;
		Up = Time.time + f;
		Down = Time.time + f;
		Left = Time.time + f;
		Right = Time.time + f;
	}
}
