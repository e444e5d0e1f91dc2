// The prefabs the game's code loads with Resources.Load, blank but for what the code reaches into.
// Art (sprites, textures, sounds) is not here: the stand-in makes a blank placeholder from the path.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register is called from Host.Init before "Game" loads. Each path gets a factory lambda, which
/// builds fresh objects every time it is called.
/// </summary>
public static class Prefabs
{
    public static void Register()
    {
        // Block and ButtonLevelSelect are registered without the "Prefabs/" prefix that every
        // other path has.
        Engine.RegisterPrefab("Block", () => Build.Obj<SpriteRenderer>("Block").gameObject);
        Engine.RegisterPrefab("ButtonLevelSelect", () =>
        {
            // A null parent makes the button a root object, as Build.Obj does for any prefab.
            Button b = Build.Button("ButtonLevelSelect", null);
            b.gameObject.AddComponent<csButtonLevelSelect>();
            Build.Text("Text", b.transform);
            return b.gameObject;
        });
        Engine.RegisterPrefab("Prefabs/EditorButton", () =>
        {
            Button b = Build.Button("EditorButton", null);
            Build.Text("Text", b.transform);
            return b.gameObject;
        });
        Engine.RegisterPrefab("Prefabs/Girl", () =>
        {
            GameObject go = Build.Obj("Girl");
            // The child has the same name as its parent, so a lookup by path reaches it as
            // "Girl/Girl".
            Build.Obj("Girl", go.transform);
            Build.Obj("Girl_Push", go.transform);
            Build.Obj("ItemFire", go.transform);
            Build.Obj<SpriteRenderer>("CloneTypeIndicator", go.transform);
            return go;
        });
        Engine.RegisterPrefab("Prefabs/BloomEffect", () =>
        {
            GameObject go = Build.Obj<csBloomEffect>("BloomEffect").gameObject;
            Build.Obj("Bloom", go.transform);
            return go;
        });
        Engine.RegisterPrefab("Prefabs/EditorBlockSelector", () => Build.Obj<csButtonEditorSelector>("EditorBlockSelector").gameObject);
        Engine.RegisterPrefab("Prefabs/SpiralWhoosh", () => Build.Obj<SpriteRenderer>("SpiralWhoosh").gameObject);
        foreach (string path in new[] { "Prefabs/ItemFire", "Prefabs/Laser", "Prefabs/ShiftWhoosh", "Prefabs/RubbleEffect",
            "Prefabs/SplinterEffect", "Prefabs/PullIndicator", "Prefabs/FloatWorld/BridgePlank" })
            Engine.RegisterPrefab(path, () => Build.Obj(path.Substring(path.LastIndexOf('/') + 1)));
        // Every type is in Blocks (the intro loads any type from there); the power items (role
        // Power in BlockData: Power to All) are also in Powers, where the board loads them from.
        foreach (csStatics.blockTypeNames type in Enum.GetValues(typeof(csStatics.blockTypeNames)))
        {
            // None gets no prefab under either folder.
            if (type == csStatics.blockTypeNames.None) continue;
            Engine.RegisterPrefab("Prefabs/Blocks/" + type, () => BlockPrefab(type));
            // A power type is registered twice, and each path calls BlockPrefab on its own, so the
            // Blocks and Powers models are separate objects.
            if (type >= csStatics.blockTypeNames.Power)
                Engine.RegisterPrefab("Prefabs/Powers/" + type, () => BlockPrefab(type));
        }
    }

    /// <summary>A block type's model: what csBlockRendering and the csRender_ scripts reach into.</summary>
    static GameObject BlockPrefab(csStatics.blockTypeNames type)
    {
        // The root is named by the enum's ToString. Types with no case below stay a bare object.
        GameObject go = Build.Obj(type.ToString());
        switch (type)
        {
            case csStatics.blockTypeNames.Trap:
                Build.Obj("Jaw1", go.transform);
                Build.Obj("Jaw2", go.transform);
                break;
            case csStatics.blockTypeNames.Space_Crumbly:
                Transform pieces = Build.Obj("Pieces", go.transform).transform;
                // This makes nine pieces, Piece_0 to Piece_8, under one Pieces object.
                for (int i = 0; i < 9; i++) Build.Obj("Piece_" + i, pieces);
                break;
            case csStatics.blockTypeNames.Mine:
                // Mine and Bomb share Ticks: three MeshRenderer children whose list goes into
                // their render script.
                go.AddComponent<csRender_Mine>().ticks = Ticks(go);
                break;
            case csStatics.blockTypeNames.Bomb:
                go.AddComponent<csRender_Bomb>().ticks = Ticks(go);
                break;
            case csStatics.blockTypeNames.Force_Up:
            case csStatics.blockTypeNames.Force_Right:
            case csStatics.blockTypeNames.Force_Down:
            case csStatics.blockTypeNames.Force_Left:
                // All four directions share one model, a csRender_Force plus a Quad child with a
                // MeshRenderer.
                go.AddComponent<csRender_Force>();
                Build.Obj<MeshRenderer>("Quad", go.transform);
                break;
        }
        return go;
    }

    static List<GameObject> Ticks(GameObject go)
    {
        List<GameObject> ticks = new List<GameObject>();
        // The ticks are named Tick_0 to Tick_2 and are made directly under the block's root.
        for (int i = 0; i < 3; i++) ticks.Add(Build.Obj<MeshRenderer>("Tick_" + i, go.transform).gameObject);
        return ticks;
    }
}
