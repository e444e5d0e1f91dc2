/*
 * Each level tile registers itself in the shared list, records its level number and completion,
 * and starts flipped over. It turns back to its stored rotation once it becomes available, which
 * comes from completion, a completed orthogonal neighbour or an unlocked arch whose far tile is
 * completed. Clicks hand the tile to the camera as the new selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;


public class csFloat_LevelTile : MonoBehaviour, IPointerClickHandler {
    public static csFloat_LevelTile _;
    public static List<csFloat_LevelTile> allTiles;
    public static int indexCounter = 0;
    public int row;
    public int col;
    public csFloatStep parentFloatStep;
    public GameObject goArch;
    public GameObject goBody;
    public int index;
    public bool completed;
    public bool available;
    private Quaternion startRot;
    public List<csFloat_LevelTile> neighs;

    public void OnPointerClick(PointerEventData eventData) {
        Debug.Log("Clicked level tile.");
        csFloatIsland_Camera._.ChangeActiveTile(this);
    }

    private void OnMouseDown() {
        Debug.Log("OMD level tile.");
        csFloatIsland_Camera._.ChangeActiveTile(this);
    }

    public void Initialise(int index, csFloatStep parentFloatStep, bool completed) {

        allTiles.Add(this);

        this.index = index;
        this.parentFloatStep = parentFloatStep;
        this.completed = completed;
        // SetAvailable undoes this flip by restoring startRot.
        startRot = this.transform.rotation;
        this.transform.Rotate(Vector3.left, 180f);
        if (completed) {
            goBody.GetComponent<MeshRenderer>().material.color = Color.white;
        }
        if (goArch != null) {
            // Gives the arch its tile, which the arch's saved unlock key and the cost check both
            // read.
            goArch.GetComponent<csFloatArch>().linkedTile = this;
        }

        // Only in-range indices are looked up; a status of 0 hides the tile body.
        if (index <= csLevelManager.levelData.Count) {
            if (csLevelManager.levelData[index - 1].status == 0) {
                goBody.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Only ever sets available to true, never back to false. Without forcing, a tile opens if it
    /// is completed, if any neighbour is completed, or if its arch is unlocked and the partner
    /// arch's tile is completed.
    /// </summary>
    public void SetAvailable(bool forceAvailable = false) {
        if (forceAvailable) {
            available = true;
        } else if (completed) {
            available = true;
        } else if (neighs.Any(x => x.completed == true)) {
            available = true;
        } else if (goArch != null && goArch.GetComponent<csFloatArch>().isUnlocked) {
            csFloat_LevelTile partnerTile
                = goArch.GetComponent<csFloatArch>().GetPartnerArchTile();
            if (partnerTile != null && partnerTile.completed) {
                available = true;
            }
        }

        if (available) {
            this.transform.rotation = startRot;
        }
    }
    /// <summary>
    /// Neighbours are tiles of the same step exactly one row or one column away. Tile (1,1) gets
    /// (0,1), (2,1), (1,0) and (1,2); diagonals are excluded.
    /// </summary>
    public void SetNeighbours() {
        neighs = parentFloatStep.LevelTiles.Where(
            x => (
            (Mathf.Abs(x.row - row) == 1
            && Mathf.Abs(x.col - col) == 0)
        || (Mathf.Abs(x.row - row) == 0
        && Mathf.Abs(x.col - col) == 1))).ToList();
    }
}
