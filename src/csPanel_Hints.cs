/*
 * Shows the current level's next hint and a progress line, taken as the first and second entries
 * of the list that the level data's GetNextHint returns. The next-hint button is hidden when the
 * level holds only one hint.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class csPanel_Hints : MonoBehaviour
{
    public static csPanel_Hints _;

    public GameObject   txtHint,txtProgress;

    public Vector3      startPos;

    public GameObject   btnNextHint;

	// Use this for initialization
	public void Initialise ()
    {
        _ = this;

        startPos    =   this.transform.position;
	}

    public void SetHintText()
    {
        List<string>    hintInfo    =   csBlockManager.levelData.GetNextHint();

        this.txtHint.GetComponent<Text>().text       =   hintInfo[0];
        this.txtProgress.GetComponent<Text>().text  =   hintInfo[1];

        if(csBlockManager.levelData.hints.Count == 1)
        {
            this.btnNextHint.SetActive(false);
        }
        else
        {
            this.btnNextHint.SetActive(true);
        }
    }
}
