/*
 * A persistent singleton holding the level-select hint text. Hints are handed out once each, in
 * allHints order, through the static hintNum counter. ShowHint writes a hint's sentence into
 * txtHint, and HideHint slides the panel out with csAnimatedPanel, which deactivates it at the
 * end.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class csLevelSelectHints : MonoBehaviour
{
    public static csLevelSelectHints _;
    private void Awake()
    {
        // Later copies destroy themselves, so startPos comes from the first instance only.
        if (_ != null)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            DontDestroyOnLoad(this);
            _ = this;
            startPos = transform.position;
        }
    }

    public Vector3 startPos;


    public Text txtHint;


    public static int hintNum = 0;
    public static HintNames GetNextHintName()
    {
        // Once every hint has been given, None is returned from then on. For example, hintNum 3
        // with three entries returns None and does not increment.
        if (csLevelSelectHints.hintNum >= csLevelSelectHints.allHints.Count)
        {
            return HintNames.None;
        }
        csLevelSelectHints.hintNum++;
        // The counter is incremented before indexing, so the first call returns allHints[0]
        // (Arrows) and leaves hintNum at 1.
        return csLevelSelectHints.allHints[csLevelSelectHints.hintNum - 1];
    }

    public enum HintNames
    {
        None = 0,
        Arrows = 1,
        SkipLevels = 2,
        UnlockingLevels = 3
    }

    public static List<HintNames> allHints = new List<HintNames>() { 
        HintNames.Arrows, HintNames.UnlockingLevels, HintNames.SkipLevels };

    /// <summary>
    /// None and any value without a case leave the current text unchanged.
    /// </summary>
    public static void ShowHint(HintNames hintName)
    {
        switch (hintName)
        {
            case HintNames.Arrows:
                _.txtHint.text = "Use the arrow keys to select a level and press space to play it.";
                break;
            case HintNames.UnlockingLevels:
                _.txtHint.text = "Completing a level unlocks levels that touch it.";
                break;
            case HintNames.SkipLevels:
                _.txtHint.text = "You don't have to complete every level on an island before moving on, but doing so will teach you principles that make later levels easier.";
                break;
        }
    }

    public void HideHint()
    {
        // The slide-out deactivates this object when it ends.
        StartCoroutine(GetComponent<csAnimatedPanel>().CoAnim(false));
    }
}
