/*
 * Holds one level's data and cycles through its hints. The level manager class is declared partial
 * here with no members.
 */
using UnityEngine;
using System.Collections.Generic;

public class csLevelData
{
    public string id;
    public string title;
    public int difficulty;
    public List<string> hints;
    public List<string> blocks;
    private int hintCounter;
    public int catTarget;
    public int goldTarget;
    public int status; // 0 = NOT completed, 1 = COMPLETED
    public bool completed;
    public bool flag;
    public int floatIslandIndex;
    /// <summary>
    /// Returns the current hint and its "n/total" position, then advances and wraps the counter.
    /// With 3 hints, calls give 1/3, 2/3, 3/3, then 1/3 again. Needs a non-empty hints list.
    /// </summary>
    public List<string> GetNextHint()
    {
        string hint = this.hints[this.hintCounter];
        string position = (this.hintCounter + 1).ToString() + "/" + this.hints.Count.ToString();
        this.hintCounter++;
        if(this.hintCounter >= this.hints.Count)
        {
            this.hintCounter = 0;
        }
        List<string> hintInfo = new List<string>();
        hintInfo.Add(hint);
        hintInfo.Add(position);
        return hintInfo;
    }
}
public partial class csLevelManager : MonoBehaviour
{
}
