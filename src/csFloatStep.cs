/*
 * Numbers a float step's tiles as levels, wires tile neighbours and initialises the step's arches.
 * The order matters: tiles need their parent step before SetNeighbours filters by it, and arches
 * initialise after tiles have given them linkedTile.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

	public class csFloatStep : MonoBehaviour {
		public List<csFloat_LevelTile> LevelTiles;
		public List<csFloatArch> goArches;
		public int index;

		public void Initialise() {
			int tileNumber = 0;
		foreach (csFloat_LevelTile lt in LevelTiles) {
				tileNumber++;
				// Levels are numbered from 1, nine per step: step 0 covers 1 to 9, and step 2's
				// fourth tile is 2*9+4 = 22. Numbers beyond the loaded level count are clamped to
				// the last level.
				int levelIndex = (index * 9) + tileNumber;
			if (levelIndex > csLevelManager.levelData.Count) {
				Debug.Log("Tile too big: " + levelIndex + " > "
					+ csLevelManager.levelData.Count);
				levelIndex = csLevelManager.levelData.Count;
			}
			bool tileCompleted = false;
			if (csLevelManager.levelData != null) {
				tileCompleted =
					csLevelManager.levelData[levelIndex - 1].completed;
			}
			lt.Initialise(levelIndex, this, tileCompleted);
				csLevelManager.levelData[levelIndex - 1].floatIslandIndex = index;
			}

			foreach (csFloat_LevelTile lt in LevelTiles) {
				lt.SetNeighbours();
			}

			foreach (csFloatArch fa in goArches) {
				fa.Init(this);
			}
			// Runs after every arch of this step has initialised; arches still without a partner
			// are hidden.
			foreach (csFloatArch fa in goArches) {
				if (fa.linkedArch == null) {
					fa.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Returns null when no tile has that row and column.
		/// </summary>
		public csFloat_LevelTile GetTileFromRC(int r, int c) {
			csFloat_LevelTile lt = LevelTiles.FirstOrDefault(x =>
				x.row == r && x.col == c);
			if (lt != null) {
				return lt;
			}

			return null;
		}
	}
