// Builders for the scenes other than "Game" (see GameScene.cs): each makes only the objects, names,
// components and inspector links that the scene's scripts look up or read.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The intro: a camera with csAnim_Darkness and its three images.</summary>
    public static void Anim_Darkness()
    {
        csAnim_Darkness anim = Build.Obj<csAnim_Darkness>("Main Camera");
        anim.gameObject.AddComponent<Camera>();
        Transform canvas = Build.Obj("Canvas").transform;
        anim.imageLogo = Build.Obj<Image>("Image_Logo", canvas).gameObject;
        anim.imageVignette = Build.Obj<Image>("Image_Vignette", canvas).gameObject;
        anim.imageBlack = Build.Obj<Image>("Image_Black", canvas).gameObject;
    }

    /// <summary>The opening flight: a camera with csAnim_OpeningScene, its two stop points, panels
    /// and captions.</summary>
    public static void Anim_OpeningScene()
    {
        csAnim_OpeningScene anim = Build.Obj<csAnim_OpeningScene>("Main Camera");
        anim.gameObject.AddComponent<Camera>();
        GameObject stop0 = Build.Obj("StopPoint_0"), stop1 = Build.Obj("StopPoint_1");
        stop1.transform.position = new Vector3(0, 0, 10);
        anim.StopPoints = new List<GameObject> { stop0, stop1 };
        Transform canvas = Build.Obj("Canvas").transform;
        anim.PanelVignette = Build.Obj<Image>("PanelVignette", canvas).gameObject;
        anim.PanelBlack = Build.Obj<Image>("PanelBlack", canvas).gameObject;
        anim.PanelText1 = Build.Text("PanelText1", canvas).gameObject;
        anim.PanelText2 = Build.Text("PanelText2", canvas).gameObject;
    }

    /// <summary>
    /// The island level select: 18 islands (Island_0..17) of nine tiles (Tile_0..8, row = k / 3,
    /// col = k % 3, levels island * 9 + k + 1), a gateway pair from each island's last tile to the
    /// next island's first, the indicator and the canvas.
    /// </summary>
    public static void LevelSelect()
    {
        csFloatIsland_Camera cam = Build.Obj<csFloatIsland_Camera>("Main Camera");
        cam.gameObject.AddComponent<Camera>();
        cam.allFloatSteps = new List<csFloatStep>();
        csFloatArch prevArch = null;
        for (int i = 0; i < 18; i++)
        {
            csFloatStep fs = Build.Obj<csFloatStep>("Island_" + i);
            fs.index = i;
            // Each island sits up and to the left of the one before, as Up raises the row and Left
            // the column.
            fs.transform.position = new Vector3(-8 * i, 0, 8 * i);
            fs.LevelTiles = new List<csFloat_LevelTile>();
            fs.goArches = new List<csFloatArch>();
            for (int k = 0; k < 9; k++)
            {
                csFloat_LevelTile lt = Build.Obj<csFloat_LevelTile>("Tile_" + k, fs.transform);
                lt.row = k / 3;
                lt.col = k % 3;
                lt.transform.localPosition = new Vector3(-2 * lt.col, 0, 2 * lt.row);
                lt.goBody = Build.Obj<MeshRenderer>("Body", lt.transform).gameObject;
                fs.LevelTiles.Add(lt);
            }
            if (i > 0)
                fs.goArches.Add(Arch(fs, fs.LevelTiles[0], prevArch, i - 1));
            if (i < 17)
                fs.goArches.Add(prevArch = Arch(fs, fs.LevelTiles[8], null, i));
            cam.allFloatSteps.Add(fs);
        }
        csLevelIndicator indicator = Build.Obj<csLevelIndicator>("Indicator");
        cam.goIndicator = indicator.gameObject;

        csFloat_CanvasManager canvas = Build.Obj<csFloat_CanvasManager>("Canvas_LevelSelect");
        Transform t = canvas.transform;
        canvas.text_SelectedLevel = Build.Text("Text_SelectedLevel", t).gameObject;
        canvas.text_Progress = Build.Text("Text_Progress", t).gameObject;
        canvas.text_SelectedArch = Build.Text("Text_SelectedArch", t).gameObject;
        canvas.btn_UnlockArch = Build.Button("Btn_UnlockArch", t, canvas.Press_UnlockArch).gameObject;
        canvas.panel_black = Build.Obj<Image>("Panel_Black", t).gameObject;
        // Hidden until the canvas shows a hint; under the canvas, so it goes with the scene (the
        // engine keeps only root objects across loads).
        csLevelSelectHints hints = Build.Obj<csLevelSelectHints>("Panel_LevelSelectHints", t, false);
        hints.gameObject.AddComponent<csAnimatedPanel>();
        hints.txtHint = Build.Text("Text_Hint", hints.transform);
        canvas.panel_levelSelectHints = hints.gameObject;
    }

    /// <summary>A gateway on tile, paired with partner when given (linked both ways); each pair costs
    /// 3 cats, and pairs past the second island (pair 1 on) are locked for the demo.</summary>
    static csFloatArch Arch(csFloatStep fs, csFloat_LevelTile tile, csFloatArch partner, int pair)
    {
        csFloatArch fa = Build.Obj<csFloatArch>("Arch", fs.transform);
        fa.gameObject.AddComponent<MeshRenderer>();
        fa.transform.position = tile.transform.position + (partner == null ? new Vector3(-1, 0, 1) : new Vector3(1, 0, -1));
        fa.catUnlockLimit = 3;
        fa.lockedForDemo = pair >= 1;
        tile.goArch = fa.gameObject;
        if (partner != null)
        {
            fa.linkedArch = partner.gameObject;
            partner.linkedArch = fa.gameObject;
        }
        return fa;
    }

    /// <summary>The bear run: one object with csMainAnimator_BearRun.</summary>
    public static void BearRun()
    {
        Build.Obj<csMainAnimator_BearRun>("BearRun");
    }
}
