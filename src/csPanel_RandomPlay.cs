/*
 * Generates a random 13 by 13 level for random play and holds the monster slider settings.
 * BuildRandomLevel fills the grid with "W" and carves one of ten board styles. It then scatters
 * items and monsters whose counts grow with the stage, marks the centre "w", adds two travel
 * powers and stores the joined rows in LevelData.blocks. Apart from the centre cell, AddScatter
 * and DrawCells replace only cells not holding " ", so carved space is never refilled. The density
 * and variety fields are set only by the Change methods, so OnShown should run before a build.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class csPanel_RandomPlay : MonoBehaviour
{
    public static csPanel_RandomPlay _;

    public List<List<string>>   randBlockData;

    public csLevelData          LevelData;

    private int size,stage,boardStyle;

    /// <summary>
    /// Density and variety copy the slider values and stay 0 until a Change method runs; with both
    /// at 0 a build places three monsters of one type.
    /// </summary>
    private float    stagePerc, monsterDensity, monsterVariety;

    public Slider slider_monsDensity, slider_monsVariety;

    public Text     text_monsDensity,text_monsVariety;

    void Awake()
    {
        if (_ != null)
        {
            GameObject.Destroy(gameObject);
        }
        else
        {
            GameObject.DontDestroyOnLoad(this);

            _ = this;

            slider_monsDensity.value    =   0.1f;
            slider_monsVariety.value    =   0.1f;
        }
    }

    public  void    OnShown()
    {
        Change_MonsterDensity();
        Change_MonsterVariety();
    }

    public  void BuildRandomLevel()
    {
        this.size           =   13;
        int centre          =   Mathf.FloorToInt(size * 0.5f);

        // The run's stage as a share of its ten stages: 0.1 at stage 1, 1 at stage 10.
        this.stagePerc      =   csCurrentLevel.stage/10f;

        this.SetEmptyBoard("W");

        // The upper bound is exclusive, so styles 1 to 10 are chosen.
        this.boardStyle     =   Random.Range(1,11);

        if (boardStyle == 1)
        {
            // After the letter, the arguments are scatter, paths, segments per path, segment
            // length and rooms, so this carves five paths, each of five segments moving three
            // cells, plus two rooms.
            LoadPathsIntoBoardArray(false," ",   0,5,5,3,2);
            LoadPathsIntoBoardArray(false,"D",   3,0,0,0,0);
            LoadPathsIntoBoardArray(false,".",   4,0,0,0,0);
            LoadPathsIntoBoardArray(false,"C",   10,0,0,0,0);
        }
        else if (boardStyle == 2)
        {
            LoadPathsIntoBoardArray(false," ",    0,2,2,6,2);
            LoadPathsIntoBoardArray(false,"D",    8,0,0,0,0);
            LoadPathsIntoBoardArray(false,".",    0,0,0,0,2);
            LoadPathsIntoBoardArray(false,"i",    0,4,2,4,0);
        }
        else if (boardStyle == 3)
        {
            LoadPathsIntoBoardArray(false," ",    0,5,3,3,1);
            LoadPathsIntoBoardArray(false,"D",    0,6,3,3,0);
            LoadPathsIntoBoardArray(false,"d",    0,0,0,0,2);
        }
        else if (boardStyle == 4)
        {
            LoadPathsIntoBoardArray(false," ",    0,3,3,3,0);
            LoadPathsIntoBoardArray(false,"~",    0,0,0,0,5);
            LoadPathsIntoBoardArray(false,"i",    0,3,1,3,0);
            LoadPathsIntoBoardArray(false,"D",    3,0,0,0,0);
            LoadPathsIntoBoardArray(false,".",    0,1,1,5,5);
        }
        else if (boardStyle == 5)
        {
            LoadPathsIntoBoardArray(false," ",    0,0,0,0,5);
            LoadPathsIntoBoardArray(false,"~",    0,0,0,0,3);
            LoadPathsIntoBoardArray(false,"D",    0,0,0,0,2);
            LoadPathsIntoBoardArray(false,"C",    5,0,0,0,5);
            LoadPathsIntoBoardArray(false,".",    0,0,0,0,2);
        }
        else if (boardStyle == 6)
        {
            LoadPathsIntoBoardArray(false," ",    0,5,10,3,0);
        }
        else if (boardStyle == 7)
        {
            LoadPathsIntoBoardArray(false," ",    0,2,10,3,0);
            LoadPathsIntoBoardArray(false,"t",    10,0,0,0,0);
            LoadPathsIntoBoardArray(false,"m",    6,0,0,0,0);
        }
        else if (boardStyle == 8)
        {
            LoadPathsIntoBoardArray(false," ",    0,2,10,3,0);
            LoadPathsIntoBoardArray(false,"X",    0,4,2,4,0);
            LoadPathsIntoBoardArray(false,"x",    0,1,1,10,0);
        }
        else if (boardStyle == 9)
        {
            LoadPathsIntoBoardArray(false," ",    0,2,10,3,0);
            LoadPathsIntoBoardArray(false,"~",    0,0,0,0,9);
        }
        else if (boardStyle == 10)
        {
            // Style 10 carves no paths, only up to 40 scattered single cells of space.
            LoadPathsIntoBoardArray(false," ",    40,0,0,0,0);
        }

        // Scatter counts scale with the stage through LerpStage: at stage 5 (stagePerc 0.5), "t"
        // gets ceil(8) = 8 and "X" gets ceil(3.5) = 4, while "w" always gets 10.
        AddScatter("m",LerpStage(0,4));
        AddScatter("X",LerpStage(0,7));
        AddScatter("x",LerpStage(0,7));
        AddScatter("t",LerpStage(3,13));
        AddScatter("*",LerpStage(0,4));
        AddScatter("w",10);
        AddScatter("g",LerpStage(1,5));
        AddScatter("G",LerpStage(2,5));
        

        // For example, stage 5 with density 0.1 gives Lerp(3, 20, 0.05) = 3.85, and the loop below
        // runs for i = 0 to 3, placing four monsters, so a fractional quantity rounds up.
        float   monsterQty      =   Mathf.Lerp(3,20,stagePerc * this.monsterDensity);

        Debug.Log("mons ct " + monsterQty.ToString());

        List<string>    monsterTypes    =   new List<string>(){"b","B","P","p","l"};

        // Ordering by a random true/false key puts elements keyed false before those keyed true,
        // which is a coarse shuffle. Then floor(Lerp(1, 5, variety)) types are kept, so a variety
        // of 0.1 keeps one type and only a variety of 1 keeps all five.
        monsterTypes                    =   monsterTypes.OrderBy(x=> Random.value > 0.5f).ToList().Take(Mathf.FloorToInt(Mathf.Lerp(1,5,this.monsterVariety))).ToList();

        for(int i = 0;i < monsterQty;i++)
        {
            this.AddScatter(monsterTypes[Random.Range(0,monsterTypes.Count)], 1);
        }

        // The centre is set directly, overwriting whatever the scatters left there, even a carved
        // space.
        this.randBlockData[centre][centre]  =   "w";

        for(int i   =   0;i < 2;i++)
        {
            // Two travel powers are scattered after the monsters.
            this.AddScatter(csPowerManager.TravelPowerLetters[Random.Range(0,csPowerManager.TravelPowerLetters.Count)],1);
        }

        this.LevelData          =   new csLevelData();

        this.LevelData.blocks   =   new List<string>();

        for(int i = 0;i < size;i++)
        {
            // string.Join with an empty separator turns each row's list of cells into one row
            // string.
            this.LevelData.blocks.Add(string.Join("",this.randBlockData[i]));
        }
    }

    /// <summary>
    /// Applies one pass of a block letter in three parts: scatter first, then rooms, then paths,
    /// skipping any part whose count is zero. A room is a rectangle from a random corner to a
    /// clamped second corner near it. A path starts at a random cell and takes segs steps of segLen
    /// cells along csHelpers' vector for the current direction. Before each step, dir moves up or
    /// down by one and is wrapped, and the heading carries over from one path to the next within a
    /// call.
    /// </summary>
    private void    LoadPathsIntoBoardArray(bool writeEmpty, string block,int scatter,int paths,int segs,int segLen,int rooms)
    {
        if(scatter > 0)
        {
            AddScatter(block, scatter, writeEmpty);
        }

        if(rooms > 0)
        {
            for(int room = 0;room<rooms;room++)
            {
                int     r1      =   GetRand();
                int     c1      =   GetRand();

                // Random.Range on ints excludes the upper bound, so the offset runs from -3 to +2.
                int     r2      =   Constrain(Random.Range(r1 - 3,r1 + 3));
                int     c2      =   Constrain(Random.Range(c1 - 3,c1 + 3));

                this.DrawCells(r1,c1,r2,c2,block,writeEmpty);
            }
        }

        if(paths > 0)
        {
            int     dir     =   Random.Range(0,3);

            for(int path    =   0;path < paths;path++)
            {
                int     r1      =   GetRand();
                int     c1      =   GetRand();
                int     r2      =   r1;
                int     c2      =   c1;

                for(int seg = 0;seg < segs;seg++)
                {
                    if(Random.value > 0.5f)
                    {
                        dir++;
                    }
                    else
                    {
                        dir--;
                    }

                    dir             =   csHelpers.constrainWrap(dir, 0, 3);

                    Vector2     vec =   csHelpers.GetVectorFromDirNumber(dir);

                    // The end point is clamped, so a segment that runs into an edge stops short
                    // and the next segment starts from that edge.
                    r2              =   this.Constrain(r1 + (segLen) * (int)vec.y);
                    c2              =   this.Constrain(c1 + (segLen) * (int)vec.x);

                    this.DrawCells(r1,c1,r2,c2,block,writeEmpty);

                    r1              =   r2;
                    c1              =   c2;
                }
            }
        }
    }

    /// <summary>
    /// Places qty copies of letter, each at the first of up to 100 random cells not holding " " (or
    /// at any cell when writeEmpty is set). A copy whose 100 tries all hit space is dropped, so qty
    /// is an upper bound, and a chosen cell's existing letter is replaced.
    /// </summary>
    private void    AddScatter(string letter,int qty, bool writeEmpty = false)
    {
        for(int i = 0;i < qty;i++)
        {
            for(int j = 0; j < 100;j++)
            {
                int     r           =   GetRand();
                int     c           =   GetRand();

                if(writeEmpty || this.randBlockData[r][c] != " ")
                {
                    this.randBlockData[r][c]    =   letter;
                    break;
                }
            }
        }
    }

    private void    SetEmptyBoard(string block)
    {
        this.randBlockData      =   new List<List<string>>();

        for(int r = 0; r < size; r++)
        {
            this.randBlockData.Add(new List<string>());

            for(int c = 0; c < size; c++)
            {
                this.randBlockData[r].Add(block);
            }
        }
    }

    /// <summary>
    /// Fills the rectangle between the two corners inclusively, whichever order they come in, and
    /// the corners must already lie on the board, which GetRand and Constrain ensure for every
    /// caller here.
    /// </summary>
    private void    DrawCells(int r1,int c1,int r2,int c2,string letter,bool writeEmpty)
    {
        int     minR    =   Mathf.Min(r1,r2);
        int     maxR    =   Mathf.Max(r1,r2);
        int     minC    =   Mathf.Min(c1,c2);
        int     maxC    =   Mathf.Max(c1,c2);

        for(int row = minR;row <= maxR;row++)
        {
            for(int col = minC;col <= maxC;col++)
            {
                if(writeEmpty || this.randBlockData[row][col] != " ")
                {
                    this.randBlockData[row][col] =   letter;
                }
            }
        }
    }

    public void     Change_MonsterVariety()
    {
        this.monsterVariety =   this.slider_monsVariety.value;

        text_monsVariety.text   =   Mathf.Floor((this.monsterVariety)*100).ToString() + "%";
    }

    public void     Change_MonsterDensity()
    {
        this.monsterDensity =   this.slider_monsDensity.value;

        text_monsDensity.text   =   Mathf.Floor((this.monsterDensity)*100).ToString() + "%";
    }

    #region utils

    /// <summary>
    /// Any row or column, 0 to 12.
    /// </summary>
    private int GetRand()
    {
        return   Random.Range(0,this.size);
    }

    private int Constrain(int n)
    {
        return Mathf.Clamp(n,0,this.size - 1);
    }

    /// <summary>
    /// Mathf.Lerp clamps stagePerc to the range 0 to 1 and the result rounds up, so at stage 1
    /// LerpStage(0, 4) gives ceil(0.4) = 1.
    /// </summary>
    private int LerpStage(float low,float high)
    {
        return (int)Mathf.Ceil(Mathf.Lerp(low,high,this.stagePerc));
    }

    #endregion
}
