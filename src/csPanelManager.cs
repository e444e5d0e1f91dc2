/*
 * A central UI state machine: panelState names the current screen, and changePanel is the route
 * between states. Root panels are direct children named Panel_ plus the state name. Overlay panels
 * are children of Panel_Playing, shown over the game. Awake hides everything, loads saved data and
 * initialises three overlays. Update maps the next and back keys to actions by state. The public
 * Show, Press and Toggle methods are button handlers that mostly play a click sound and then call
 * changePanel or start play through csMain. A prompt arriving while another is open is queued one
 * deep and shown a second after that one closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class csPanelManager : MonoBehaviour {

    public static csPanelManager _;
    /// <summary>
    /// Time of the last changePanel call; Awake starts it one second ahead of the current time.
    /// </summary>
    public static float timeLastChangedPanel;
    /// <summary>
    /// Value names must match child object names after the Panel_ prefix, because every lookup
    /// builds the name with ToString(). For example, Prompts maps to Panel_Prompts.
    /// </summary>
    public enum PanelStates
    {
        None=0,Menu,LevelSelect, Playing, Editor, RandomPlay, About, Paused, 
        LoseLevel, WinLevel, Hints, Prompts, Options, RandomPlay_Finished, Help, WarnImpossible
    }
    public static PanelStates panelState;
    /// <summary>
    /// Holds at most one waiting prompt; a newer one arriving while a prompt is shown replaces it.
    /// </summary>
    public static csDialogs.promptNames queuedPrompt = csDialogs.promptNames.None;

    /// <summary>
    /// Overlays under Panel_Playing. changePanel shows these over the game instead of replacing the
    /// root panel.
    /// </summary>
    static List<PanelStates> modalGamePanels = new List<PanelStates>
    {PanelStates.WinLevel, PanelStates.LoseLevel, PanelStates.Paused, PanelStates.Hints,
        PanelStates.Prompts,
        PanelStates.Help
    };

    /// <summary>
    /// Top-level screens; SetActiveRootPanel leaves at most one of them active.
    /// </summary>
    static List<PanelStates> modalRootPanels = new List<PanelStates>
    { PanelStates.Menu, PanelStates.Playing, PanelStates.LevelSelect, 
        PanelStates.About,PanelStates.Editor,PanelStates.Options, PanelStates.RandomPlay,
        PanelStates.RandomPlay_Finished
    };
    public static GameObject activeRootPanel;
    public static GameObject activeGamePanel;

    public GameObject imageBlack;
    public void Awake() {


        // Only the first manager survives; later copies destroy themselves before touching any
        // panel.
        if (_ != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(this);
        _ = this;
       

         // disable all modal menu panels / we start with a menu

        foreach (var psm in modalRootPanels)
        {
            // Find returns null for a missing child, so each listed state needs a matching Panel_
            // child or Awake throws here.
            _.transform.Find("Panel_" + psm.ToString()).gameObject.SetActive( false );
        }
        Transform tGamePanel = _.transform.Find("Panel_Playing");

        foreach (var psm in modalGamePanels)
        {
            tGamePanel.transform.Find("Panel_" + psm.ToString()).gameObject.SetActive( false );
        }

        csStatics.LoadData();



        // These overlays are initialised while hidden, after saved data has loaded.
        tGamePanel.transform.Find("Panel_Hints").GetComponent<csPanel_Hints>().Initialise();
        tGamePanel.transform.Find("Panel_Prompts").GetComponent<csPanel_Prompts>().Initialise();
        tGamePanel.transform.Find("Panel_Help").GetComponent<csPanel_Help>().Initialise();
        imageBlack.SetActive(false);
        timeLastChangedPanel = Time.time + 1;
    }
    /// <summary>
    /// csEventSystem's per-frame selection handling runs only in the scene named Game. In any other
    /// scene the component is disabled, so its Update does not run.
    /// </summary>
    public static void enforceOneEventSystem()
    {
        if (SceneManager.GetActiveScene().name != "Game")
        {
            csEventSystem._.enabled = false;
            return;
        }
        csEventSystem._.enabled =true;
        return;
    }
    /// <summary>
    /// Hides every root panel, then shows the requested one. With None, all stay hidden and
    /// activeRootPanel keeps its previous value.
    /// </summary>
    public static void SetActiveRootPanel(PanelStates panel)
    {
        foreach (var psm in modalRootPanels)
        {
            _.transform.Find("Panel_" + psm.ToString()).gameObject.SetActive(false);
        }
        if (panel != PanelStates.None)
        {
            activeRootPanel = _.transform.Find("Panel_" + panel.ToString()).gameObject;
            activeRootPanel.SetActive(true);
        }
        
    }
    /// <summary>
    /// Searches the root children first, then Panel_Playing's children, and shows or hides the
    /// match without changing panelState.
    /// </summary>
    public static void ShowTogglablePanel( PanelStates panel, bool hide = false)
    {
        // look in level 1 panels:
        Transform t = _.transform.Find("Panel_" + panel.ToString());

        // look in playing panels:
        if (t == null)
            t= _.transform.Find("Panel_Playing").transform.Find("Panel_"+panel.ToString());
        
        if (t == null)
        {
            Debug.LogError("Missing panel: " +panel.ToString());
            return;
        }
        t.gameObject.SetActive(!hide);
    }

    /// <summary>
    /// Panel_Playing is always activated. Non-animated overlays are hidden, animated ones are left
    /// to their own slide-out, and then the named overlay is shown. With None, activeGamePanel
    /// keeps pointing at the previous overlay.
    /// </summary>
    public static void SetActiveGamePanel(PanelStates panel)
    {
        Debug.Log("set active "+panel.ToString());
        Transform tGamePanel = _.transform.Find("Panel_Playing");
        tGamePanel.gameObject.SetActive(true);
        foreach (var psm in modalGamePanels)
        {
            GameObject toDeactivate= tGamePanel.transform.Find("Panel_" + psm.ToString()).gameObject;

            if (toDeactivate.GetComponent<csAnimatedPanel>() == null)
                // don't deactivate animated panels because this will mute sound
                toDeactivate.SetActive( false );
        }
        if (panel != PanelStates.None)
        {
            activeGamePanel = tGamePanel.transform.Find("Panel_" + panel.ToString()).gameObject;
            activeGamePanel.SetActive(true);

        }
    }

    public static  bool disableMenuNext = false;
    /// <summary>
    /// Blocks the next-key check in Update for 0.2 s. If two runs overlap, the flag clears when the
    /// first one's wait ends.
    /// </summary>
    public IEnumerator CoDisable_MenuNext_ForABit()
    {
        disableMenuNext = true;
        yield return new WaitForSeconds(0.2f);
        disableMenuNext = false;
    }
    public void Update() {
        // MenuNext only acts in the "Game" scene, and only on level select, where it starts the
        // chosen level. The flag is read first, as KeyDown_MenuNext sets it on a press.
        if (! disableMenuNext && csInputs.KeyDown_MenuNext())
        {
            if (SceneManager.GetActiveScene().name == "Game")
            {
                switch (panelState)
                {

                    case PanelStates.Menu: break;

                    case PanelStates.LevelSelect:
                        Debug.Log("Level Select - Default Button activated.");
                        LevelSelect_PressPlay();
                        break;

                    case PanelStates.Playing: break;
                    case PanelStates.Editor: break;
                    case PanelStates.RandomPlay: break;
                    case PanelStates.About: break;
                    case PanelStates.Paused: break;
                    case PanelStates.LoseLevel: break;
                    case PanelStates.WinLevel: break;
                    case PanelStates.Hints: break;
                    case PanelStates.Prompts: break;
                    case PanelStates.Options: break;
                }
            }

        }
        // Back only pauses a running game; every other state ignores it, and this check does not
        // consult disableMenuNext.
        if (csInputs.KeyDown_MenuBack())
        {
            switch (panelState)
            {

                case PanelStates.Menu: break;
                case PanelStates.LevelSelect: break;
                case PanelStates.Playing:

                    changePanel(PanelStates.Paused);
                    break;
                case PanelStates.Editor: break;
                case PanelStates.RandomPlay: break;
                case PanelStates.About: break;
                case PanelStates.Paused: break;
                case PanelStates.LoseLevel: break;
                case PanelStates.WinLevel: break;
                case PanelStates.Hints: break;
                case PanelStates.Prompts: break;
                case PanelStates.Options: break;
            }

        }
    }
    public void Press_ApplicationQuit()
    {
        Application.Quit();
    }
    public void TogglePaused()
    {

        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        // From Paused this returns to Playing; from any other state, including another overlay, it
        // opens Paused.
        if (panelState == PanelStates.Paused)
        {
            changePanel(PanelStates.Playing);
        }
        else
        {
            changePanel(PanelStates.Paused);
        }
    }
     
    public void ToggleHint()
    {
        // Hints exist only in standard levels. In the editor or in random play the toggle does
        // nothing, not even play a sound.
        if (csCurrentLevel._gameType != csCurrentLevel.GameTypes.StandardLevels) return;
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        if (panelState != PanelStates.Hints)
        {
            changePanel(PanelStates.Hints);
        }
        else
        {
            changePanel(PanelStates.Playing);
        }
    }

    public void ToggleHelp()
    {
        // Same as ToggleHint, but with no game-type check.
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        if (panelState != PanelStates.Help)
        {
            changePanel(PanelStates.Help);
        }
        else
        {
            changePanel(PanelStates.Playing);
        }
    }

    public void HidePrompt()
    {
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        if (queuedPrompt == csDialogs.promptNames.None)
        {
            Debug.Log("no qued prmt. close it.");
            changePanel(PanelStates.Playing);
        }
        else
        {
            Debug.Log("qued prmt. close it.");
            // queuedPrompt is passed by value, so clearing it right after does not affect the
            // pending show one second later.
            changePanel(PanelStates.Playing);
            StartCoroutine(CoShowPrompt(queuedPrompt));
            queuedPrompt = csDialogs.promptNames.None;
        }
    }
    public IEnumerator CoShowPrompt(csDialogs.promptNames pn)
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("co show prmt");
        ShowPrompt(pn);
    }
    public void ShowEditor()
    {
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        changePanel(PanelStates.Editor);
    }
    public void ShowRandomPlay()
    {
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        changePanel(PanelStates.RandomPlay);
    }

    public void ShowAbout()
    {
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        changePanel(PanelStates.About);
    }

    public void ShowMenu()
    {
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        changePanel(PanelStates.Menu);
    }
    public void ShowPrompt(csDialogs.promptNames pn)
    {
        string promptText = csDialogs.GetPrompt(pn);
        // A null text from csDialogs means there is nothing to show. WipePrompt is called only for
        // a prompt that is actually displayed, not for a queued one.
        if (promptText != null)
        {
            if (panelState == PanelStates.Prompts)
            {
                Debug.Log("Queue a prompt: " + pn.ToString());
                // if we are already showing a prompt, then queue this one:
                queuedPrompt = pn;
            }
            else
            {
                csPanel_Prompts._.SetPromptText(promptText);
                changePanel(PanelStates.Prompts);

                csDialogs.WipePrompt(pn);
            }
        }
    }
    public void PlayEditor()
    {
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        csCurrentLevel._gameType = csCurrentLevel.GameTypes.Editor;
        csMain._.BeginGame();
    }
    /// <summary>
    /// Order: set the game type, reset the run, build the board, then start the game.
    /// </summary>
    public void RandomPlay_Play()
    {
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        csCurrentLevel._gameType = csCurrentLevel.GameTypes.Random;
        csCurrentLevel.ResetRandomPlay();
        csPanel_RandomPlay._.BuildRandomLevel();

        csMain._.BeginGame();
    }
    public void RandomPlay_LoseRetry()
    {

        // While lives remain, a fresh random board is built and a new life begins. At zero or
        // below, the run ends on the finished screen.
        if (csCurrentLevel.lives > 0)
        {
            csPanel_RandomPlay._.BuildRandomLevel();
            csMain._.BeginLife();
        }
        else
        {
            changePanel(PanelStates.RandomPlay_Finished);
        }
    }

    public void RandomPlay_Quit()
    {
        csCurrentLevel.QuitRP();
        changePanel(PanelStates.RandomPlay);
    }

    public void Menu_PressPlay()
    {
        Debug.Log("men pres play");
        // Time.time counts from application start, so presses in the first two seconds are
        // ignored, without a sound.
        if (Time.time < 2)
        {
            return;
        }
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        csMain._.PlayAnimation_OpeningScene();

    }
    public void Menu_PressOptions()
    {
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        changePanel(PanelStates.Options);
    }
    public void LevelSelect_PressPlay()
    {
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        csCurrentLevel._gameType = csCurrentLevel.GameTypes.StandardLevels;
        csMain._.BeginGame();
    }

    public void LevelSelect_PressBack()
    {
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        changePanel(PanelStates.Menu);
    }

    public void Game_PressQuit()
    {
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        csGirl.LifeOver(csGirl.CauseOfLiveOver.Quit);
    }
    public void Game_PressRestart()
    {
        csSounds.PlaySound(csSounds.SoundNames.ButtonDown);
        csGirl.LifeOver(csGirl.CauseOfLiveOver.Restart);
    }
    public void Options_PressReset()
    {
        // Progress is wiped first, then OnShown refreshes the options panel to reflect it.
        csSounds.PlaySound(csSounds.SoundNames.Bang);
        csLevelManager.ResetProgress(false);
        csPanel_Options._.OnShown();

    }

    public void Options_PressSaveProgress()
    {
        csLevelManager.SaveProgressToClipboard();
        csPanel_Options._.text_Message.text = "Copied to clipboard.";
    }
    public void Options_PressLoadProgress()
    {
        csLevelManager.LoadProgressFromClipboard();
        csPanel_Options._.OnShown();
        csPanel_Options._.text_Message.text = "Copied from clipboard.";
    }
    public void Game_PressZoomIn()
    {
        // Zoom steps of 0.3 in either direction, passed as signed increments.
        csCamera._.Zoom_Inc(0.3f);
    }
    public void Game_PressZoomOut()
    {
        csCamera._.Zoom_Inc(-0.3f);
    }

    /// <summary>
    /// The most recent overlay slide-out, kept so changePanel can stop it if the same overlay is
    /// reopened mid-slide.
    /// </summary>
    static Coroutine slideOut;
    /// <summary>
    /// The one switch between panels. Root panels replace each other (None hides them all);
    /// overlays open over Panel_Playing, and Playing closes them. Animated overlays slide in and
    /// out; each panel's show method runs once it is active, since its singleton is set in Awake.
    /// </summary>
    public static void changePanel(PanelStates newState)
    {
        // The editor is torn down whenever it is the state being left, even for Editor to Editor.
        // In that case OnExit hides it, and the steps below reactivate and redraw it.
        if (panelState == PanelStates.Editor)
        {
            csPanel_Editor._.OnExit();
        }
        panelState = newState;
        timeLastChangedPanel = Time.time;

        // The overlay being left slides out, which hides it at the end.
        if (activeGamePanel != null && activeGamePanel.activeSelf && activeGamePanel.name != "Panel_" + newState.ToString()
            && activeGamePanel.GetComponent<csAnimatedPanel>() != null)
        {
            // For example, going from Paused to Playing: Panel_Paused is active and named
            // differently, so, if it is animated, it slides out and hides itself.
            slideOut = _.StartCoroutine(activeGamePanel.GetComponent<csAnimatedPanel>().CoAnim(false));
        }

        if (modalGamePanels.Contains(newState))
        {
            // Back before its slide-out has ended: that is stopped, or it would hide the panel.
            if (slideOut != null && activeGamePanel != null && activeGamePanel.name == "Panel_" + newState.ToString())
                _.StopCoroutine(slideOut);
            SetActiveGamePanel(newState);
            // Animated overlays rise from 200 units below their rest position over about ten
            // frames.
            if (activeGamePanel.GetComponent<csAnimatedPanel>() != null)
                _.StartCoroutine(activeGamePanel.GetComponent<csAnimatedPanel>().CoAnim(true));
        }
        else
        {
            SetActiveRootPanel(newState);
            // SetActiveGamePanel(None) leaves activeGamePanel on the overlay just left while its
            // slide-out finishes. After that the overlay is inactive, so the check above does not
            // slide it out twice.
            if (newState == PanelStates.Playing)
                SetActiveGamePanel(PanelStates.None);
        }

        // Show hooks run after activation. States without a case, such as Playing, About, Help,
        // Prompts and LoseLevel, get no hook here.
        switch (newState)
        {
            case PanelStates.Menu: csPanel_Menu._.OnShown(); break;
            case PanelStates.LevelSelect: csPanel_LevelSelect.UpdateLevelChoice(); break;
            case PanelStates.Editor: csPanel_Editor._.OnShown(); break;
            case PanelStates.RandomPlay: csPanel_RandomPlay._.OnShown(); break;
            case PanelStates.Options: csPanel_Options._.OnShown(); break;
            case PanelStates.RandomPlay_Finished: csPanel_RandomPlay_Finished._.OnShown(); break;
            case PanelStates.Paused: csPanel_Paused._.OnShown(); break;
            case PanelStates.WinLevel: csPanel_WinLevel._.OnShown(); break;
            case PanelStates.Hints: csPanel_Hints._.SetHintText(); break;
        }
    }
}
