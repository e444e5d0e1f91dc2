/*
 * Holds the block type enums, the loaded table of block types and two fixed move lists. LoadData
 * fills the table once from the BlockData CSV in Resources, and the lookup methods search it by
 * name or letter, so LoadData must run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

public class csStatics : MonoBehaviour
{
    
    public enum blockTypeNames
    {
        None = 0,
        Space = 1,
        Empty = 2,
        Void = 3,
        Water = 4,
        Ice = 5,
        Space_Crumbly = 6,
        Wall = 7,
        HalfWall = 8,
        Fixed = 9,
        HalfFixed = 10,
        Wood = 11,
        HalfWood = 12,          
        IceCube = 13,
        Sand = 14,
        Fire = 15,
        Fire_Ash = 16,
        Tree = 17,
        Chest = 18,
        Gold = 19,
        Trap = 20, 
        Mine = 21,
        Bomb = 22,
        Mirror = 23,
        Mirror_Flipped = 24,
        Shooter = 25,
        Force_Up = 26,
        Force_Right = 27,
        Force_Down = 28,
        Force_Left = 29,
        Cat = 30,
        Cat_Sleeping = 31,
        Bear = 32,
        Bull = 33,
        Spider = 34,
        Hatchling = 35,
        Wolf = 36,          
        Power = 37,
        Defuse = 38,
        Dig = 39,
        Freezer = 40,
        Jump = 41,
        Push = 42,
        Pull = 43,
        Stealth = 44,
        Shift = 45,
        Skates = 46,
        CatFood = 47,
        Heater = 48,
        Spiral = 49,
        Slippers = 50,
        Cloner = 51,
        All = 52
    };

    public enum blockTypeRoles
    {
        Floor = 0,
        Item = 1,
        Animal = 2,
        Power = 3
    }

    public static List<csBlockTypeData> blockTypes = new List<csBlockTypeData>();

    /// <summary>
    /// arKnightMoves gets all eight ordered pairs of values 0 to 3 that differ by one modulo 4, and
    /// arDiagMoves gets the four pairs whose second value is the first plus one modulo 4, e.g. (3,
    /// 0).
    /// </summary>
    static csStatics()
    {
        List<Vector2> newList = new List<Vector2>();
        newList.Add(new Vector2(0, 1));
        newList.Add(new Vector2(1, 0));
        newList.Add(new Vector2(1, 2));
        newList.Add(new Vector2(2, 1));
        newList.Add(new Vector2(2, 3));
        newList.Add(new Vector2(3, 2));
        newList.Add(new Vector2(3, 0));
        newList.Add(new Vector2(0, 3));
        arKnightMoves = newList;

        List<Vector2> newD = new List<Vector2>();
        newD.Add(new Vector2(0, 1));
        newD.Add(new Vector2(1, 2));
        newD.Add(new Vector2(2, 3));
        newD.Add(new Vector2(3, 0));
        arDiagMoves = newD;
    }
    
    public static void LoadData()
	{
        // Returns at once if any block type is already loaded, so repeat calls add no duplicates.
        if (blockTypes.Any()) return;

        Debug.Log("Statics - Load Data");
        
        List<string> data;
        List<string> lines;
        List<string> header;
        // Lines are split on '\n' only; the Trim calls below strip any trailing '\r' and spaces
        // from each line.
        lines = ((TextAsset)Resources.Load("BlockData", typeof(TextAsset))).text.Split('\n').ToList();
        header = lines[0].Trim().Split(',').ToList();
        // Row 0 is the header, and the loop stops before the last split element, so the final line
        // is never parsed.
        for (int i = 1; i < lines.Count - 1; i++)
        {
            data = lines[i].Trim().Split(',').ToList();
            // A row must have as many fields as the header, and the constructor reads up to index
            // 46, so at least 47 columns are needed.
            if (data.Count == header.Count)
            {
                csBlockTypeData bt1 = new csBlockTypeData(data);
                blockTypes.Add(bt1);
            }
            else {
                Debug.LogError("Bad Data");
            }
               

        }
    }

    public static csBlockTypeData GetBlockTypeFromName(blockTypeNames b)
    {
        if (b == blockTypeNames.None) return null;
        // First throws if no loaded type has this name, including when LoadData has not run.
        return blockTypes.First(x => x.name == b);
    }


    public static csBlockTypeData GetBlockTypeFromLetter(string b)
    {
        // Find returns null when no type uses this letter, and the first match when several do.
        return blockTypes.Find(x => x.letter == b);
    }


    public static List<Vector2> arKnightMoves;
    public static List<Vector2> arDiagMoves;

}
