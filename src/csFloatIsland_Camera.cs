/*
 * Drives the level-select camera. Start rebuilds the shared tile and arch lists, initialises every
 * float step, restores saved arch unlocks with instant bridges, recomputes which tiles are
 * playable, then centres on the current level's tile. Keyboard and click input move the active
 * tile within a step's 3x3 grid, or across an unlocked arch to another step. Every move goes
 * through UpdateActiveTile, which restarts the zoom of indicator and camera and refreshes the
 * canvas text. The static _ lets tiles and the canvas reach this instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class csFloatIsland_Camera : MonoBehaviour {
    public static csFloatIsland_Camera _;

    //pick levels
    public List<csFloatStep> allFloatSteps;
    public csFloat_LevelTile activeTile;
    public csFloat_LevelTile prevActiveTile;
    public csFloatStep activeFloatStep;
    public GameObject goIndicator;
    /// <summary>
    /// Time.time of the last accepted directional move; moves less than 0.1 seconds apart are
    /// ignored.
    /// </summary>
    public float timeLastmoved;
    /// <summary>
    /// Fixed offset of the camera from the indicator, set in Start.
    /// </summary>
    private Vector3 camOffset;

    public void Start() {
        _ = this;
        // Both static lists are replaced before steps initialise, because tile and arch
        // initialisation append to them.
        csFloat_LevelTile.allTiles = new List<csFloat_LevelTile>();
        csFloatArch.allArches = new List<csFloatArch>();

        //foreach steppy
        foreach (csFloatStep fs in allFloatSteps) {
            fs.Initialise();
        }


        // Arches read their saved unlock only after every step has run, so partner links and
        // linkedTile are already in place.
        csFloatArch.allArches.ForEach(x => {
            x.SetAvailable(false);
        });

        //and for all steppy's arches
        foreach (csFloatStep fs in allFloatSteps) {
            {
                foreach (csFloatArch fa in fs.goArches) {
                    // The first arch of a pair to pass marks both ends built, so its partner is
                    // skipped and each bridge is built once, instantly.
                    if (fa.linkedArch != null && fa.isUnlocked && !fa.isBridgeBuilt) {
                        //build bridge between the two
                        fa.BuildBridge(fa.gameObject, fa.linkedArch, true);
                    }
                }
            }
        }
        ;

        //set levels as unavailable
        csFloat_LevelTile.allTiles.ForEach(x => {
            x.SetAvailable(false);
        });

        // The first tile of the first step is always made playable, so a fresh save has a starting
        // level.
        allFloatSteps.First().LevelTiles.Take(1).ToList()
                    .ForEach(x => {
                        x.SetAvailable(true);
                    });

        //set cam starting pos in relation to character pos
        camOffset = new Vector3(1, 8, -3);

        //find level shown
        csFloat_LevelTile chosenTile
            = csFloat_LevelTile.allTiles
            .FirstOrDefault(x => x.index == csCurrentLevel.currentLevelNum);
        // When no tile matches the current level, the first tile, always playable, is shown.
        if (chosenTile != null) {
            activeTile = chosenTile;
            activeFloatStep = chosenTile.GetComponent<csFloat_LevelTile>()
                .parentFloatStep;
        } else {
            Debug.LogError("Tile not found for level: " + csCurrentLevel.currentLevelNum);
            activeTile = allFloatSteps.First().LevelTiles.First();
        }

        //update tiles for active
        UpdateActiveTile(activeTile, 0);
    }

    /// <summary>
    /// Eases the indicator and the camera toward the target for duration frames, then snaps exactly
    /// onto it; a duration of 0 snaps at once. A duration of 80, used for jumps to another step,
    /// also lowers the easing factor from 0.13 to 0.09.
    /// </summary>
    private IEnumerator CoZoomToTile(csFloat_LevelTile target, int duration) {

        if (target == null) yield break;
        float lerpSpeed = 0.13f;
        if (duration == 80) {
            lerpSpeed = 0.09f;
        }
        if (duration > 0) {
            for (int i = 0; i < duration; i++) {
                //zoom to pos
                goIndicator.transform.position
                    = Vector3.Lerp(goIndicator.transform.position, target.transform.position, lerpSpeed);
                transform.position = Vector3.Lerp(transform.position,
                goIndicator.transform.position + camOffset, lerpSpeed);

                yield return 0;
            }
        }
        goIndicator.transform.position = target.transform.position;
        transform.position = (goIndicator.transform.position + camOffset);
    }



    /// <summary>
    /// Up raises the row and Down lowers it, while Right maps to column -1 and Left to column +1.
    /// </summary>
    private void Update() {        //change levels left/right
        if (csInputs.KeyDown_Up()) {
            ChangeActiveTile(0, 1);
        }
        if (csInputs.KeyDown_Right()) {
            ChangeActiveTile(-1, 0);
        }
        if (csInputs.KeyDown_Down()) {
            ChangeActiveTile(0, -1);
        }
        if (csInputs.KeyDown_Left()) {
            ChangeActiveTile(1, 0);
        }

    }

    /// <summary>
    /// Row and column are clamped to 0..2. If clamping leaves the tile unchanged, the move is
    /// pressing against the grid edge. A tile with an active arch then jumps to the partner arch's
    /// tile on another step; otherwise nothing happens. For example, column 2 with colChange +1
    /// clamps back to 2, so the arch branch is tried.
    /// </summary>
    public void ChangeActiveTile(int colChange, int rowChange) {
        if (Time.time - timeLastmoved < 0.1f)
            return;
        timeLastmoved = Time.time;
        bool newFloatStep = false;
        csFloat_LevelTile currentTile
                    = activeTile.GetComponent<csFloat_LevelTile>();
        int newRow = Mathf.Clamp((currentTile.row + rowChange), 0, 2);
        int newCol = Mathf.Clamp((currentTile.col + colChange), 0, 2);
        if (newRow != currentTile.row || newCol != currentTile.col) {
            //try same floatstep for next tile
            if (activeFloatStep == null) {
                activeFloatStep = currentTile.parentFloatStep;
            }
            csFloat_LevelTile lt = activeFloatStep.GetTileFromRC(newRow, newCol);
            if (lt == null) {
                Debug.LogError("Bad tile: " + newRow + " " + newCol);
            } else {
                activeTile = lt;
            }
        } else if (currentTile.goArch != null && currentTile.goArch.activeInHierarchy) {
            csFloat_LevelTile link = currentTile.goArch
            .GetComponent<csFloatArch>().GetPartnerArchTile();
            if (link != null) {
                activeTile = link;
                activeFloatStep = link.parentFloatStep;
                newFloatStep = true;
            }
        } else {
            return;
        }
        // Moves across steps get the longer 80-frame zoom; moves inside a step get 40.
        UpdateActiveTile(activeTile, (newFloatStep ? 80 : 40));

        csLevelIndicator._.Kick();
    }

    /// <summary>
    /// Called by tile clicks. Selecting the already active tile returns early, so a tile that
    /// receives both click callbacks moves only once.
    /// </summary>
    public void ChangeActiveTile(csFloat_LevelTile newTile) {
        bool newFloatStep = false;
        csFloat_LevelTile currentTile
                    = _.activeTile.GetComponent<csFloat_LevelTile>();
        if (currentTile == newTile) return;
        //try same floatstep for next tile
        if (newTile.parentFloatStep != currentTile.parentFloatStep) {
            activeFloatStep = newTile.parentFloatStep;
            newFloatStep = true;
        }
        activeTile = newTile;
        UpdateActiveTile(activeTile, (newFloatStep ? 80 : 40));

        //restart lev ind spin cor
        csLevelIndicator._.Kick();
    }

    /// <summary>
    /// StopAllCoroutines cancels any zoom still running, so only the newest target is followed.
    /// activeTile must be set before the canvas refresh, because UpdateLevelChoice reads it through
    /// the static instance.
    /// </summary>
    public void UpdateActiveTile(csFloat_LevelTile newActiveTile,
        int duration) {
        StopAllCoroutines();
        StartCoroutine(CoZoomToTile(newActiveTile, duration));
        activeTile = newActiveTile;
        activeFloatStep = newActiveTile.GetComponent<csFloat_LevelTile>()
            .parentFloatStep;
        prevActiveTile = newActiveTile;
        csFloat_CanvasManager._.UpdateLevelChoice();
    }
}
