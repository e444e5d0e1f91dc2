/*
 * Fills the lose panel with the death description and a heading that reads "You Quit" when the
 * player chose to leave. It then shows the random-play buttons and status, or the standard-level
 * buttons, depending on the game type. Awake keeps one persistent instance: a later copy destroys
 * its own object, and the kept copy looks up its two text objects by child name.
 */
using UnityEngine;
using UnityEngine.UI;

public class csPanel_LoseLevel : MonoBehaviour
{
    public static csPanel_LoseLevel _;

    public GameObject    text_DeathDescription, text_DeathHeading;

    public GameObject   subPanel_RPStatus;
    public GameObject   subPanel_RandomPlay_Buttons,subPanel_StandardLevel_Buttons;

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

            this.text_DeathDescription    =   this.transform.Find("Text_DeathDescription").gameObject;
            this.text_DeathHeading        =   this.transform.Find("Text_DeathHeading").gameObject;
        }
    }

    public void    OnShown(string description,bool bVoluntary)
    {
        _.text_DeathDescription.GetComponent<Text>().text    =   description;
        _.text_DeathHeading.GetComponent<Text>().text        =   bVoluntary? "You Quit" : "You Died";

        if(csCurrentLevel._gameType == csCurrentLevel.GameTypes.Random)
        {
            this.subPanel_RandomPlay_Buttons.SetActive(true);
            this.subPanel_StandardLevel_Buttons.SetActive(false);

            this.subPanel_RPStatus.SetActive(true);
            // The status subpanel is activated before its OnShown refreshes the lives and stage
            // texts.
            this.subPanel_RPStatus.GetComponent<csPanel_RandomPlay_Status>().OnShown();
        }
        else
        {
            this.subPanel_RPStatus.SetActive(false);
            this.subPanel_RandomPlay_Buttons.SetActive(false);
            this.subPanel_StandardLevel_Buttons.SetActive(true);
        }
    }
}
