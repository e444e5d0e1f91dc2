/*
 * Reports how far a random-play run got, showing the win subpanel when stage has reached
 * targetStage and the lose subpanel otherwise, and Press_Next returns to the random play panel.
 * Awake keeps one persistent instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class csPanel_RandomPlay_Finished : MonoBehaviour
{
    public static csPanel_RandomPlay_Finished _;

    public GameObject   subpanel_win,subpanel_lose;

    public Text         text_description;

    public void Awake()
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

    public  void    OnShown()
    {
        // Without the description text, nothing is updated and both subpanels keep their previous
        // state.
        if(text_description == null)
        {
            Debug.LogError("whoops");
            return;
        }

        this.text_description.text  =   "You reached stage: " + csCurrentLevel.stage.ToString() + " out of " + csCurrentLevel.targetStage.ToString();

        bool    bWin        =   csCurrentLevel.stage    >=  csCurrentLevel.targetStage;

        this.subpanel_lose.SetActive(!bWin);
        this.subpanel_win.SetActive(bWin);

    }

    public  void    Press_Next()
    {
        csPanelManager.changePanel(csPanelManager.PanelStates.RandomPlay);
    }
}
