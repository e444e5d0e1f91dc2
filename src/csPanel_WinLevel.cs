/*
 * Shows the win message from csDialogs.GetWinText, looking up the Text_Win child each time the
 * panel is shown. In random play it also activates and refreshes the lives-and-stage status
 * subpanel. Awake keeps one persistent instance and destroys later duplicates.
 */
using UnityEngine;
using UnityEngine.UI;

public class csPanel_WinLevel : MonoBehaviour
{
    public static csPanel_WinLevel _;

    public GameObject   subPanel_RPStatus;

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
        }
    }

    public  GameObject   text_win;

    public void OnShown()
    {
        text_win                                    =   transform.Find("Text_Win").gameObject;

        text_win.GetComponent<Text>().text          =   csDialogs.GetWinText();

        if(csCurrentLevel._gameType == csCurrentLevel.GameTypes.Random)
        {
            this.subPanel_RPStatus.SetActive(true);
            this.subPanel_RPStatus.GetComponent<csPanel_RandomPlay_Status>().OnShown();
        }
        else
        {
            this.subPanel_RPStatus.SetActive(false);
        }
    }
}
