/*
 * Gateway arches connect two float steps. Each arch adds itself to a shared static list, links
 * back to its partner, and on unlock colours both arches and makes both linked tiles available. It
 * can also lay a plank bridge between the pair. Unlock state is read from PlayerPrefs under the
 * linked tile's index, so SetAvailable needs linkedTile set first. The last highlighted arch is
 * kept in static state so the canvas can clear that pair later.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class csFloatArch : MonoBehaviour {
	public GameObject linkedArch;
	public csFloatStep parentFloatStep;
	public bool isBridgeBuilt = false;
	public int catUnlockLimit = 0;
	public bool isUnlocked = false;

	public csFloat_LevelTile linkedTile;

	/// <summary>
	/// The camera's Start resets this to a new list before any step initialises; Init also creates
	/// it if it is still null.
	/// </summary>
	public static List<csFloatArch> allArches = null;
	public static Color colNormal = new Color(0.67f, 0.46f, 0.54f);
	public static Color colHighlighted = Color.white;
	public static Color colUnlocked = new Color(0.7f, 0.8f, 0.5f);
	/// <summary>
	/// Set by HighlightArches(true) so the canvas can un-highlight the pair once the selection
	/// leaves an arch tile.
	/// </summary>
	public static csFloatArch lastArchHighlighted;
	public bool lockedForDemo;

	/// <summary>
	/// Links the partner back to this object and gives both the larger unlock cost, so the pair
	/// always charges the same: limits 5 and 8 both become 8.
	/// </summary>
	public void Init(csFloatStep parentFloatStep) {
		if (allArches == null) {
			allArches = new List<csFloatArch>();
		}
		allArches.Add(this);
		this.parentFloatStep = parentFloatStep;
		if (linkedArch != null) {
			csFloatArch partner = linkedArch.GetComponent<csFloatArch>();
			partner.linkedArch = gameObject;
			catUnlockLimit = Mathf.Max(catUnlockLimit, partner.catUnlockLimit);
			partner.catUnlockLimit = catUnlockLimit;
		}
	}


	/// <summary>
	/// Returns early once unlocked. Otherwise it unlocks when forced or when the saved key for this
	/// arch's tile is 1. Unlocking also marks the partner unlocked and force-opens both linked
	/// tiles, which is how a key saved for one side restores both sides after reload.
	/// </summary>
	public void SetAvailable(bool forceAvailable = false) {
		//if already done
		if (isUnlocked) {
			return;
		}

		if (forceAvailable) {
			isUnlocked = true;
		} else {
			isUnlocked = (PlayerPrefs.GetInt("ArchUnlocked_" + linkedTile.index, 0) == 1);
		}

		if (isUnlocked) {
			gameObject.GetComponent<Renderer>().material.color = colUnlocked;
			linkedTile.SetAvailable(true);
			if (linkedArch != null) {
				csFloatArch partner = linkedArch.GetComponent<csFloatArch>();
				partner.isUnlocked = true;
				linkedArch.gameObject.GetComponent<Renderer>().material.color = colUnlocked;
				partner.linkedTile.SetAvailable(true);
			} else {
				Debug.LogError("Missing linked arch: " + this.gameObject.name + " " + this.linkedTile.index);
			}
		}
	}
	/// <summary>
	/// An unlocked arch keeps its unlocked colour and ignores highlighting.
	/// </summary>
	public void HighlightArches(bool highlight = true) {
		if (isUnlocked) {
			return;
		}
		if (highlight) {
			lastArchHighlighted = this;
		}
		gameObject.GetComponent<Renderer>().material.color = (highlight) ? colHighlighted : colNormal;
	}

	public csFloatArch GetPartnerArch() {
		if (linkedArch != null) {
			return linkedArch.GetComponent<csFloatArch>();
		} else {
			return null;
		}
	}

	public csFloat_LevelTile GetPartnerArchTile() {
		csFloatArch partner = GetPartnerArch();
		if (partner != null) {
			csFloat_LevelTile tile = partner.GetArchTile();
			if (tile != null) {
				return tile;
			}
		}

		return null;
	}

	/// <summary>
	/// Searches the parent step's tiles for the one whose goArch is this object and returns null
	/// when none refers to it.
	/// </summary>
	public csFloat_LevelTile GetArchTile() {
		csFloat_LevelTile tile = parentFloatStep.LevelTiles
			.FirstOrDefault(x => x.GetComponent<csFloat_LevelTile>().goArch == gameObject);
		if (tile != null) {
			return tile.GetComponent<csFloat_LevelTile>();
		}

		return null;
	}

	public void BuildBridge(GameObject g1, GameObject g2, bool instantly) {

		// CoBuildBridge sets isBridgeBuilt on both ends at its start, so a later request for
		// either side of the pair is ignored.
		if (isBridgeBuilt) {
			return;
		}
		StartCoroutine(CoBuildBridge(g1, g2, instantly));
	}
	public IEnumerator CoBuildBridge(GameObject g1, GameObject g2, bool instantly) {

		//list of planks
		GameObject plankPrefab = Resources.Load<GameObject>("Prefabs/FloatWorld/BridgePlank");
		// There is one plank per 0.3 units: ends 3 units apart give dist 10 and lerpStep 0.1, so
		// planks sit at lerp points 0, 0.1, 0.2 and so on.
		float dist = (g1.transform.position - g2.transform.position).magnitude / 0.3f;
		float lerpStep = 1f / dist;

		Vector3 euler1 = g1.transform.rotation.eulerAngles;
		Vector3 euler2 = g2.transform.rotation.eulerAngles;
		// Only the yaw of each end is kept, so planks lie flat and turn gradually from one end's
		// heading to the other's.
		Quaternion g1Rot = Quaternion.Euler(0f, euler1.y, 0f);
		Quaternion g2Rot = Quaternion.Euler(0f, euler2.y, 0f);

		g1.GetComponent<csFloatArch>().isBridgeBuilt = true;
		g2.GetComponent<csFloatArch>().isBridgeBuilt = true;


		List<Vector3> plankPositions = new List<Vector3>();
		List<GameObject> planks = new List<GameObject>();
		float lerpPoint = 0f;
		// The bound of 1.1 lets the loop run slightly past 1; Vector3.Lerp clamps its factor, so
		// any point above 1 lands on g2's position.
		while (lerpPoint <= 1.1f) {
			GameObject plank = Instantiate(plankPrefab, g1.transform);
			planks.Add(plank);

			plankPositions.Add(Vector3.Lerp(g1.transform.position, g2.transform.position, lerpPoint)
				+ new Vector3(0f, -1f + bulgeMiddle(lerpPoint), 0f));
			// Every plank starts at the first computed position, at g1's end, and CoAnimatePlank
			// later slides it to its own position.
			plank.transform.position = plankPositions[0];
			plank.transform.rotation = Quaternion.Lerp(g1Rot, g2Rot, lerpPoint);

			lerpPoint += lerpStep;
		}
		// Planks launch in order; when not instant, 0.2 seconds pass between launches, so the
		// bridge grows outward from g1.
		for (int i = 0; i < planks.Count; i++) {
			StartCoroutine(CoAnimatePlank(planks[i], plankPositions[i], instantly));
			if (!instantly) {
				yield return new WaitForSeconds(0.2f);
			}
		}
		yield return 0;
	}
	/// <summary>
	/// Moves the plank toward endPos by a growing fraction (0, 0.02, 0.04 and so on) for 50 steps.
	/// Each step waits a frame unless instantly is set, in which case all steps run within a single
	/// call.
	/// </summary>
	private IEnumerator CoAnimatePlank(GameObject plank, Vector3 endPos, bool instantly) {
		float lerpPoint = 0f;
		while (lerpPoint < 1f) {
			plank.transform.position = Vector3.Lerp(plank.transform.position,
				endPos, lerpPoint);
			if (!instantly) {
				yield return 0;
			}
			lerpPoint += 0.02f;
		}
		yield return 0;
	}


	private float easeOut(float f) {
		f = Mathf.Clamp01(f);
		if (f > 0.5f) {
			f = (f - 0.5f) * 2f;
			f *= f;
			f = f * 0.5f + 0.5f;
		} else {
			f = (0.5f - f) * 2f;
			f *= f;
			f = 0.5f - f * 0.5f;
		}
		return f;
	}

	/// <summary>
	/// Gives a vertical offset of 1 at both ends and 0.5 in the middle. With the -1 above, planks
	/// sit level with the ends and sag 0.5 at the centre. For example, f = 0.25 mirrors to 0.75,
	/// scales to 0.5, squares to 0.25 and returns 0.625.
	/// </summary>
	private float bulgeMiddle(float f) {
		f = Mathf.Clamp01(f);
		if (f < 0.5f) {
			f = 1f - f;
		}
		f = (f - 0.5f) * 2f;
		f *= f;
		f = f * 0.5f + 0.5f;
		return f;
	}
}
