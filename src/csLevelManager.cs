/*
 * Keeps a static list of level data and moves player progress between that list, PlayerPrefs and
 * the system clipboard. GetLevel loads the list on first use, but ResetProgress,
 * SaveProgressToClipboard and GetLevelFrom_CompletedString read levelData directly, so it must
 * already be loaded before they are called. Progress is saved as comma-separated tokens; loading
 * it back sets one PlayerPrefs key per token and marks matching levels completed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class csLevelManager : MonoBehaviour
{
    public static List<csLevelData> levelData;

    public static csLevelData GetLevel(int i)
    {
        if (levelData == null)
        {
            Debug.Log("Load Lev Data - first time.");
            LoadLevelData();
        }
        // Level numbers are one-based, so GetLevel(1) returns element 0.
        return levelData[i - 1];
    }

    public static void ResetProgress(bool complete = false)
    {
        int archCount = 0;
        foreach (csLevelData l in levelData)
        {
            archCount++;
            l.completed = complete;
            PlayerPrefs.SetInt("Completed_" + l.id, complete ? 1 : 0);
            // Arch keys are numbered by position in the list starting at 1, not by level id, so
            // the third level writes ArchUnlocked_3.
            PlayerPrefs.SetInt("ArchUnlocked_" + archCount, complete ? 1 : 0);
        }
        if (csFloatArch.allArches != null)
        {
            foreach (csFloatArch a in csFloatArch.allArches)
            {
                a.isUnlocked = false;
            }
        }
        int catCount = 0;
        // Holding left shift outside demo mode starts the cat count at 100 instead of 0.
        if (Input.GetKey(KeyCode.LeftShift) && !csMain._.demo) catCount = 100;
        PlayerPrefs.SetInt("CatCount", catCount);
        PlayerPrefs.SetInt("GoldCount", 0);
        PlayerPrefs.SetInt("CompletedCount", 0);
    }

    public static void SaveProgressToClipboard()
    {
        //Completed_R_1_A,Completed_BridgeUp_A_1,the rest of the levles now Completed_2|Completed_3 etc.
        string s = "";
        int archCount = 0;
        foreach (csLevelData l in levelData)
        {
            archCount++;
            if (PlayerPrefs.GetInt("Completed_" + l.id) == 1)
            {
                // Every token ends with a comma, so splitting the saved string on load yields a
                // final empty entry, which matches no branch and is ignored.
                s += "Completed_" + l.id+",";
            }
            if (PlayerPrefs.GetInt("ArchUnlocked_" + archCount) == 1)
            {
                s += "ArchUnlocked_" + archCount + ",";
            }
        }
        s += "CatCount_" + PlayerPrefs.GetInt("CatCount", 0) + ",";
        s += "GoldCount_" + PlayerPrefs.GetInt("GoldCount", 0) + ",";
        s += "CompletedCount_" + PlayerPrefs.GetInt("CompletedCount", 0) + ",";
        GUIUtility.systemCopyBuffer = s;

    }

    //Completed_R_1_A,Completed_BridgeUp_A_1,the rest of the levles now Completed_2|Completed_3 etc.,ARchUnlocked_y  then counts
    public static void LoadProgressFromClipboard()
    {
        GUIUtility.systemCopyBuffer.Split(',').ToList().ForEach(x =>
        {
            if (x.Contains("Completed_"))
            {
                // The token is used as the key itself, so "Completed_R_1_A" sets the same key that
                // ResetProgress writes for level R_1_A.
                PlayerPrefs.SetInt(x, 1);
                csLevelData l = GetLevelFrom_CompletedString(x);
                if (l!=null)
                {
                    l.completed = true;
                }
            }
            else if (x.Contains("ArchUnlocked_"))
            {
                PlayerPrefs.SetInt(x, 1);
            }
            else if (x.Contains("CatCount_"))
            {
                // The value is the text after the last underscore, so "CatCount_7" stores 7.
                PlayerPrefs.SetInt("CatCount",GetSplit_String(x));
            }
            else if (x.Contains("GoldCount_"))
            {
                PlayerPrefs.SetInt("GoldCount", GetSplit_String(x));
            }
            else if (x.Contains("CompletedCount_"))
            {
                PlayerPrefs.SetInt("CompletedCount", GetSplit_String(x));
            }
        });    
    }

    public static int GetSplit_String(string s)
    {
        string lastPart = s.Split('_').Last();
        int number;
        // A non-numeric ending such as "GoldCount_x" gives 0.
        if (int.TryParse(lastPart, out number))
        {
            return number;
        }
        else
        {
            return 0;
        }
    }

    public static csLevelData GetLevelFrom_CompletedString(string s)
    {
        //Completed_R_1_A
        string end =  s.Substring(s.IndexOf('_') + 1);
        // Everything after the first underscore is compared with the id, so "Completed_R_1_A"
        // matches id "R_1_A". Returns null when no level matches.
        return levelData.FirstOrDefault(x => x.id == end);

    }
}
