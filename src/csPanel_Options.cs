/*
 * Shows the player's level progress and toggles the music. Awake keeps one persistent instance and
 * finds the progress text and mute button by child name, while OnShown recounts completed levels
 * and clears the message line.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class csPanel_Options : MonoBehaviour
{
    public static csPanel_Options _;

    public Text                     text_Progress, text_Message;

    public GameObject               btnMute;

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

            this.text_Progress    =   this.transform.Find("Text_Progress").gameObject.GetComponent<Text>();
            this.btnMute          =   this.transform.Find("Button_Mute").gameObject;
        }
    }

    public void     OnShown()
    {
        float   count   =   (float)csLevelManager.levelData.Count(x=>   x.completed);
        // The percentage is floored, not rounded, so 7 of 40 levels gives 17.5 and is shown as
        // 17%.
        float   perc    =   Mathf.Floor((count/csLevelManager.levelData.Count())*100);

        this.text_Progress.text = count.ToString() + " levels complete. (" + perc.ToString() + "%)";

        text_Message.text   =   "";
    }

    /// <summary>
    /// The button label names the action the next press will take, and muteMusic is updated before
    /// the music manager is called.
    /// </summary>
    public  void        ToggleMute()
    {
        if (csMain.muteMusic)
        {
            csMain.muteMusic    =   false;
            this.btnMute.transform.Find("Text").GetComponent<Text>().text        =   "Mute Music";

            // Unmuting asks the music manager to start the main music type.
            csMusicManager._.StartMusic(csMusicManager.MusicTypes.Main, false);
        }
        else
        {
            csMain.muteMusic    =   true;
            this.btnMute.transform.Find("Text").GetComponent<Text>().text        =   "Unmute Music";

            csMusicManager._.StopMusic();
        }
    }
}
