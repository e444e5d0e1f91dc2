/*
 * Runs the level-select UI. It fades in from black, shows saved progress counts, and rewrites the
 * level and gateway text whenever the camera changes the active tile. Its buttons spend saved cats
 * to unlock gateway arches, or pass csMain the chosen level, or -1 for back. Menu keys are ignored
 * for the first 0.2 seconds after Awake.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class csFloat_CanvasManager : MonoBehaviour {
	public static csFloat_CanvasManager _;

	public GameObject text_SelectedLevel;
	public GameObject text_Progress;
	public GameObject text_SelectedArch;
	public GameObject btn_UnlockArch;
	public GameObject panel_black;
	public GameObject panel_levelSelectHints;

	/// <summary>
	/// Level number of the active tile, refreshed by UpdateLevelChoice and passed on by Press_Play.
	/// </summary>
	public static int chosenLevel = 0;
	public static float timeAwoke;

	private void Awake() {
		_ = this;
		StartCoroutine(csHelpers.CoFadeImage(panel_black.GetComponent<Image>(),
			Color.black, csHelpers.col_BlackTrans, 100f));
		timeAwoke = Time.time;
	}

	public void Start() {
		ShowHint();
		UpdateProgress();
	}

	/// <summary>
	/// Counts come from PlayerPrefs, so this must run again after anything that changes them, as
	/// Press_UnlockArch does.
	/// </summary>
	public void UpdateProgress() {
		int catCount = PlayerPrefs.GetInt("CatCount", 0);
		int goldCount = PlayerPrefs.GetInt("GoldCount", 0);
		int completedCount = PlayerPrefs.GetInt("CompletedCount", 0);
		text_Progress.GetComponent<Text>().text =
			"Cats: " + catCount + "\r\n"
			+ "Gold: " + goldCount + "\r\n"
			+ "Levels: " + completedCount;
	}

	public void UpdateLevelChoice() {
		chosenLevel = csFloatIsland_Camera._.activeTile.index;
		// Indices up to two past the level count pass unchanged; larger ones are clamped to the
		// last level before the 1-based lookup below.
		if (chosenLevel > csLevelManager.levelData.Count + 2) {
			Debug.LogError("ChosLev bigger than " + csLevelManager.levelData.Count);
			chosenLevel = csLevelManager.levelData.Count;
		}
		csLevelData ld = csLevelManager.levelData[chosenLevel - 1];
		string levelInfoStr = "<size=12>Level: " + chosenLevel + "</size>\n"
			+ "<size=25>" + ld.title + "</size>\n"
			+ "<size=20>Difficulty: " + ld.difficulty + "</size>   "
			+ "<size=20>Cats: " + ld.catTarget + "</size>\n"

			  + ((ld.completed) ? ("<color=green>Completed</color>\n") : "")
			  + ((csFloatIsland_Camera._.activeTile.available == false) ? ("<color=red>Locked</color>\n") : "");
		// A level with status 0 shows no text, matching the tile that hides its body for that
		// status.
		if (ld.status == 0) {
			levelInfoStr = "";
		}
		text_SelectedLevel.GetComponent<Text>().text = levelInfoStr;

		//arches
		btn_UnlockArch.SetActive(false);
		text_SelectedArch.GetComponent<Text>().text = "";
		// Gateway text and the unlock button appear only on a completed level whose arch is
		// active.
		if (ld.completed) {
			if (csFloatIsland_Camera._.activeTile.goArch != null
				&& csFloatIsland_Camera._.activeTile.goArch.gameObject.activeInHierarchy) {
				csFloatArch fa = csFloatIsland_Camera._.activeTile.goArch.GetComponent<csFloatArch>();
				if (fa.isUnlocked) {
					levelInfoStr = "<color=green>Gateway unlocked</color>\n";
					text_SelectedArch.GetComponent<Text>().text = levelInfoStr;
				} else {
					levelInfoStr = "<color=red>Gateway locked</color>\n";
					levelInfoStr += "Cost to unlock:" + fa.catUnlockLimit
						+ " cats.\n";
					if (fa.lockedForDemo && csMain._.demo) {
						levelInfoStr += "<color=red>LOCKED FOR DEMO</color>";
					}
					btn_UnlockArch.SetActive(true);
					text_SelectedArch.GetComponent<Text>().text = levelInfoStr;
				}
			}
		}

		// Highlights a locked pair while the selection is on an arch tile; otherwise clears
		// whichever pair was highlighted last.
		if (csFloatIsland_Camera._.activeTile.goArch != null
			&& csFloatIsland_Camera._.activeTile.goArch.gameObject.activeInHierarchy) {
			csFloatArch activeArch
				= csFloatIsland_Camera._.activeTile.goArch.GetComponent<csFloatArch>();
			if (!activeArch.isUnlocked) {
				activeArch.HighlightArches();
				activeArch.linkedArch.GetComponent<csFloatArch>().HighlightArches();
			}
		} else if (csFloatArch.lastArchHighlighted != null) {
			csFloatArch.lastArchHighlighted.HighlightArches(false);
			csFloatArch.lastArchHighlighted.linkedArch.GetComponent<csFloatArch>().HighlightArches(false);
		}
	}

	/// <summary>
	/// Needs at least catUnlockLimit saved cats and a completed linked level. LeftShift skips both
	/// checks outside demo, and a demo lock overrides everything. On success the cost is deducted
	/// and the unlock saved under this arch's tile. SetAvailable then unlocks both arches and
	/// tiles, the text is refreshed and the bridge animates.
	/// </summary>
	public void Press_UnlockArch() {
		csFloatArch fa = csFloatIsland_Camera._.activeTile.goArch.GetComponent<csFloatArch>();
		bool canUnlock = (PlayerPrefs.GetInt("CatCount", 0) >= fa.catUnlockLimit)
			&& (fa.linkedTile.completed == true);
		if (Input.GetKey(KeyCode.LeftShift) && !csMain._.demo) {
			canUnlock = true;
		}
		if (fa.lockedForDemo && csMain._.demo) {
			canUnlock = false;
		}
		if (canUnlock == false) {
			csSounds.PlaySound(csSounds.SoundNames.Denied);
			return;
		}
		//attempt to unlock arch
		PlayerPrefs.SetInt("CatCount", PlayerPrefs.GetInt("CatCount", 0)
			- fa.catUnlockLimit);
		PlayerPrefs.SetInt("ArchUnlocked_" + fa.linkedTile.index, 1);
		fa.SetAvailable(true);

		btn_UnlockArch.SetActive(false);
		UpdateLevelChoice();
		csSounds.PlaySound(csSounds.SoundNames.Congrats);
		fa.BuildBridge(fa.gameObject, fa.linkedArch.gameObject, false);
		UpdateProgress();
	}

	/// <summary>
	/// UpdateLevelChoice runs first so chosenLevel matches the active tile; a locked tile plays
	/// only with LeftShift outside demo.
	/// </summary>
	public void Press_Play() {
		csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
		UpdateLevelChoice();
		if (csFloatIsland_Camera._.activeTile.available
			|| (Input.GetKey(KeyCode.LeftShift)
			&& !csMain._.demo)) {

			csMain._.FinishedSelectingLevel(chosenLevel);
		} else {
			csSounds.PlaySound(csSounds.SoundNames.Thud);
		}
	}
	public void Press_Back() {
		csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
		// -1 is passed in place of a level number.
		csMain._.FinishedSelectingLevel(-1);
	}

	public void Update() {
		if (Time.time - timeAwoke > 0.2f) {
			if (csInputs.KeyDown_MenuNext()) {
				Debug.Log("float canv man - press menu next " + (Time.time - timeAwoke));
				Press_Play();
			}
			if (csInputs.KeyDown_MenuBack()) {
				Press_Back();
			}
		}
	}

	public void ShowHint() {
		StartCoroutine(CoShowHint());
	}
	/// <summary>
	/// Waits one second, then shows and animates the next hint unless the next hint is None.
	/// </summary>
	public IEnumerator CoShowHint() {
		//check if we need to show a hint

		yield return new WaitForSeconds(1f);

		csLevelSelectHints.HintNames hintName =
			csLevelSelectHints.GetNextHintName();
		if (hintName != csLevelSelectHints.HintNames.None) {
			panel_levelSelectHints.SetActive(true);
			csLevelSelectHints.ShowHint(hintName);

			StartCoroutine(csLevelSelectHints._.GetComponent<csAnimatedPanel>()
				.CoAnim(true));

		}
	}
}
