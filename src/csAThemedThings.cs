/*
 * Plays two intro animations that are timed by counting frames, with the target set to 30 fps.
 * csAnim_Darkness spawns block prefabs far ahead of the camera and streams them towards it. It
 * then moves them through timed phases: gather to a point, spin, burst outward, and settle into a
 * grid while the logo and vignette fade. Each floatyBlock holds one block's game object and its
 * grid target, and it reads csAnim_Darkness's static fields, so that Start must run before any
 * block moves. csAnim_OpeningScene eases the camera between two stop points and fades captions at
 * fixed frames. Each class reports to csMain when it finishes or is skipped.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// scene openings

// darkness anim

public class csAnim_Darkness : MonoBehaviour {
    private float frameCounter;

    public static List<floatyBlock> blocks;
    /// <summary>
    /// Set in Start. floatyBlock.Spawn reads this instance's transform, so a block can only spawn
    /// once Start has run.
    /// </summary>
    public static csAnim_Darkness _;

    /// <summary>
    /// Gathering point 4 units ahead. The container also sits here, so the spin pivots around it.
    /// </summary>
    public static Vector3 posCamForwards;
    public static Vector3 posCamForwards2;
    public static GameObject blockContainer;
    /// <summary>
    /// AddBlock runs on every second frame, so if every prefab loads the list is full by frame 140.
    /// </summary>
    public static int blockLimit;

    // ref gos ref
    public GameObject imageLogo;

    public GameObject imageVignette;
    public GameObject imageBlack;

    private float t1;
    private float t2;
    private float t3;
    private float t4;
    private float t5;
    private float t6;

    // Start is called before the first frame update
    private void Start() {
        Debug.Log("Anim Darkness - Start");
        _ = this;

        Application.targetFrameRate = 30;
        frameCounter = 0;

        blocks = new List<floatyBlock>();
        posCamForwards = transform.position + transform.forward * 4;
        posCamForwards2 = transform.position + transform.forward * 7;
        // Empty parent for every block, so rotating it swings all blocks around posCamForwards
        // together.
        blockContainer = new GameObject();
        blockContainer.transform.position = posCamForwards;
        blockLimit = 70;

        imageLogo.SetActive(false);
        imageVignette.SetActive(false);
        imageBlack.SetActive(true);

        // load data
        csStatics.LoadData();
    }

    // Update is called once per frame
    private void Update() {
        // Worked values: t1 = 350, t2 = 500, t3 = 600, t4 = 620, t5 = 770 and t6 = 920, so the
        // animation ends after frame 1020, about 34 seconds at 30 fps.
        if (t1 == 0) {
            t1 = 350;
            t2 = t1 + 150;
            t3 = t2 + 100;
            t4 = t3 + 20;
            t5 = t4 + 150;
            t6 = t5 + 150;
        }

        frameCounter++;

        
        // end anim
        if (frameCounter <= t6 + 100) {
            // open scene
            if (frameCounter < t1) {
                if (frameCounter == 1) {
                    StartCoroutine(csHelpers.CoFadeImage(imageBlack.GetComponent<Image>(),
                        Color.black, csHelpers.col_BlackTrans, 100));
                }

                // create blocks
                if (frameCounter % 2 == 0 && blocks.Count < blockLimit) {
                    // A failed prefab load adds nothing, so the list simply fills later.
                    AddBlock();
                }

                // advance each
                foreach (var bl in blocks) {
                    bl.Advance();
                }

                // spawn new block for ones that have travelled far
                foreach (var block in blocks.Where(x => x.lifeCounter > 60).ToList()) {
                    // A block moves 0.5 units a frame, so after just over 60 frames it has covered
                    // about the 30 units it was spawned out. It is then sent back to the far spawn
                    // area.
                    block.Spawn();
                }

                // gather
            } else if (frameCounter < t2) {
                foreach (var bl in blocks) {
                    // Each frame closes 3% of the gap, so after these 150 frames about 0.97^150,
                    // roughly 1%, of the starting gap remains.
                    bl.Coallesce();
                }

                // spin around slowly
            } else if (frameCounter < t3) {
                blockContainer.transform.Rotate(Vector3.up, 2);

                // decalesce
            } else if (frameCounter < t4) {
                blockContainer.transform.Rotate(Vector3.up, 2);

                foreach (var bl in blocks) {
                    // Each block moves along its own forward axis, which is random from Spawn, so
                    // the cluster bursts outward about 8 units over these 20 frames.
                    bl.Uncoallesce();
                }

                // wait
            } else if (frameCounter < t5) {
                // The spin continues here, so by t5 the container has turned 2 × 270 = 540
                // degrees.
                blockContainer.transform.Rotate(Vector3.up, 2);

                // go to grid
            } else if (frameCounter < t6) {
                if (frameCounter < t6 - 100) {
                    StartCoroutine(csHelpers.CoFadeImage(imageLogo.GetComponent<Image>(),
                        csHelpers.col_WhiteTrans, Color.white, 100));
                }


                foreach (var bl in blocks) {
                    bl.TravelToGrid();
                }


                if (frameCounter == t6 - 50) {
                    // vignette darken
                    StartCoroutine(csHelpers.CoFadeImage(imageVignette.GetComponent<Image>(),
                        csHelpers.col_BlackTrans, Color.black, 100));
                }

                // Frame 910: the logo fades out and the black cover fades in over 50 steps, ten
                // frames before t6.
                if (frameCounter == t6 - 10) {
                    // darken
                    StartCoroutine(csHelpers.CoFadeImage(imageLogo.GetComponent<Image>(), Color.white,
                        csHelpers.col_WhiteTrans, 100));
                    StartCoroutine(csHelpers.CoFadeImage(imageBlack.GetComponent<Image>(),
                        csHelpers.col_BlackTrans, Color.black, 50));
                }
            }
        } else {
            Finished();
        }

        if (csInputs.KeyDown_MenuNext() || csInputs.KeyDown_MenuBack()) {
            Finished();
        }
    }

    private void Finished() {
        // Skips in the first 60 frames, two seconds at 30 fps, are ignored and the animation keeps
        // running.
        if (frameCounter < 60) {
            return;
        }

        Debug.Log("Anim dark - Finished");
        StopAllCoroutines();
        csMain._.FinishAnimation_Darkness();
    }

    private void AddBlock() {
        var type = csHelpers.GetRandFromAr(csStatics.blockTypes);
        if (type.name == csStatics.blockTypeNames.Fire_Ash) {
            type = csStatics.GetBlockTypeFromName(csStatics.blockTypeNames.Bear);
        }

        var preFab = Resources.Load<GameObject>("Prefabs/Blocks/" + type.name);
        if (preFab == null) {
            return;
        }

        var go = Instantiate(preFab, blockContainer.transform);

        var floaty = new floatyBlock {
            go = go,
            lifeCounter = 0,
            speed = -Camera.main.transform.forward * 0.5f,
            index = blocks.Count
        };

        // set posGrid
        var gridwidth = 9f;
        var cm = gridwidth / 2f;
        var rm = 9f / 2f;
        // index is a float, so this division is not integer. Index 20 gives c = 2 and r =
        // floor(2.22) = 2.
        floaty.c = floaty.index % gridwidth;
        floaty.r = Mathf.Floor(floaty.index / gridwidth);

        // The grid is centred on column and row 4.5, with spacing 1.2 by 1.1, and is pulled 3
        // units towards the camera. Index 20 lands at posCamForwards2 + (-3, -2.75, -3). A full
        // set of 70 fills rows 0 to 7, and the last row holds columns 0 to 6.
        floaty.posGrid = posCamForwards2 + new Vector3((floaty.c - cm) * 1.2f, (floaty.r - rm) * 1.1f, -3f);

        blocks.Add(floaty);
        floaty.Spawn();
    }
}

/// <summary>
/// One animated block: its game object, the frames since its last spawn, a fixed per-frame
/// velocity, and its cell in the final grid.
/// </summary>
public class floatyBlock {
    public GameObject go;
    public int lifeCounter;
    public Vector3 speed;
    public float r, c, index;
    public Vector3 posGrid;

    public void Spawn() {
        lifeCounter = 0;
        go.transform.position = csAnim_Darkness._.transform.position +
                                Camera.main.transform.forward * 30 + Random.insideUnitSphere * 5;
        go.transform.rotation = Random.rotation;
    }

    public void Advance() {
        var pos = go.transform.position;
        pos += speed;
        go.transform.position = pos;
        lifeCounter++;
    }

    public void Coallesce() {
        var pos = go.transform.position;
        pos = Vector3.Lerp(pos, csAnim_Darkness.posCamForwards, 0.03f);
        go.transform.position = pos;
    }

    public void Uncoallesce() {
        var pos = go.transform.position;
        pos += go.transform.forward * 0.4f;
        go.transform.position = pos;
    }

    public void TravelToGrid() {
        var pos = go.transform.position;
        pos = Vector3.Lerp(pos, posGrid, 0.03f);
        go.transform.position = pos;
        // Rotation eases 20% per frame, much faster than the 3% positional ease, so blocks
        // straighten well before they arrive.
        go.transform.rotation = Quaternion.Lerp(go.transform.rotation, Quaternion.identity, 0.2f);
    }
}

// camera opening scene

public class csAnim_OpeningScene : MonoBehaviour {
    public List<GameObject> StopPoints;
    public float frameCounter, duration, framePercIncrease;
    public float framePerc;
    public GameObject PanelVignette;
    public GameObject PanelBlack;
    public GameObject PanelText1;
    public GameObject PanelText2;

    // Start is called before the first frame update
    private void Start() {
        Application.targetFrameRate = 30;
        transform.SetPositionAndRotation(StopPoints[0].transform.position,
            StopPoints[0].transform.rotation);
        duration = 240;
        framePercIncrease = 1 / duration;
        PanelBlack.SetActive(true);
    }

    // Update is called once per frame
    private void Update() {
        // With duration 240, events fall as follows: the cover fades out at frame 1, the captions
        // start at 80 and 160, the cover fades in at 210, and Finished runs at 239. That is eight
        // seconds at 30 fps.
        frameCounter++;
        framePerc += framePercIncrease;

        if (frameCounter <= duration) {
            transform.position = Vector3.Lerp(StopPoints[0].transform.position,
                StopPoints[1].transform.position, framePerc);
            transform.rotation = Quaternion.Lerp(StopPoints[0].transform.rotation,
                StopPoints[1].transform.rotation, framePerc);

            if (frameCounter == 1) {
                StartCoroutine(CoFadeInOut_Panel(PanelBlack, false));
            } else if (frameCounter == 80) {
                StartCoroutine(CoFadeInOut_Text(PanelText1.GetComponent<Text>()));
            } else if (frameCounter == 160) {
                StartCoroutine(CoFadeInOut_Text(PanelText2.GetComponent<Text>()));
            } else if (frameCounter == duration - 30) {
                StartCoroutine(CoFadeInOut_Panel(PanelBlack, true));
            } else if (frameCounter == duration - 1) {
                Finished();
            }
        }

        if (csInputs.KeyDown_MenuNext() || csInputs.KeyDown_MenuBack()) {
            Debug.Log("Anim Open Scene - back.");
            Finished();
        }
    }

    private void Finished() {
        // Requires csMain to exist and more than 10 frames to have passed, so a key press in the
        // first frames is ignored.
        if (csMain._ != null && frameCounter > 10) {
            Debug.Log("Fin anim op scen.");
            csMain._.FinishAnimation_OpeningScene();
        }
    }

    private IEnumerator CoFadeInOut_Text(Text txt) {
        // 1/30, so each half of the caption fade takes about 30 frames, one second at 30
        // fps.
        var colInc = 1f / 30f;

        for (var i = 0.0f; i <= 1; i += colInc) {
            txt.color = Color.Lerp(csHelpers.col_WhiteTrans, Color.white, i);
            yield return 0;
        }

        yield return new WaitForSeconds(1);

        for (var i = 0.0f; i <= 1; i += colInc) {
            txt.color = Color.Lerp(Color.white, csHelpers.col_WhiteTrans, i);
            yield return 0;
        }

        txt.color = csHelpers.col_WhiteTrans;
        Debug.Log("Finsh txt fade");
    }

    private IEnumerator CoFadeInOut_Panel(GameObject panel, bool darkening) {
        Color col1, col2;

        if (darkening) {
            col1 = csHelpers.col_BlackTrans;
            col2 = Color.black;
        } else {
            col1 = Color.black;
            col2 = csHelpers.col_BlackTrans;
        }

        // Steps of 0.01 make each fade last about 100 frames. When darkening, the fade runs from
        // transparent to black; otherwise it runs from black to transparent.
        var colInc = 0.01f;
        var img = panel.GetComponent<Image>();
        for (var i = 0.0f; i <= 1; i += colInc) {
            img.color = Color.Lerp(col1, col2, i);
            yield return 0;
        }
    }
}
