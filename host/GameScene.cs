// The "Game" scene: the objects, names, components and inspector links its scripts look up or read.
// Light, snow and backdrop are children of the camera and every panel a child of csPanelManager's
// object, so they stay with those singletons (DontDestroyOnLoad keeps a root) when the scene reloads.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// Host.Init registers Build as the builder for the "Game" scene. Every object here is new and
/// starts active unless it goes through Panel. Most fields are GameObject links, so the code often
/// takes .gameObject from the component that B.Obj&lt;T&gt; returns.
/// </summary>
public static class GameScene
{
    public static void Build()
    {
        B.Obj<csInputs>("Inputs");

        GameObject events = B.Obj("EventSystem");
        events.AddComponent<EventSystem>();
        events.AddComponent<csEventSystem>();

        GameObject cam = B.Obj("Camera");
        cam.tag = "MainCamera";                 // csGirl reads Camera.main
        cam.AddComponent<Camera>();
        // goLight takes the Light's GameObject, not the Light component, because B.Obj<T> returns
        // the component it added.
        csCamera camera = cam.AddComponent<csCamera>();
        camera.goLight = B.Obj<Light>("Light", cam.transform).gameObject;
        camera.goSnowEffect = B.Obj("Snow", cam.transform);
        camera.goBackdrop = B.Obj("Backdrop", cam.transform);

        // The board's object is reached through the returned csBoard so that Slidables can be made
        // under it; Slidables gets no component, and no field here points to it.
        GameObject board = B.Obj<csBoard>("Board").gameObject;
        B.Obj("Slidables", board.transform);

        // B.Obj<AudioSource> adds the AudioSource first, so each manager script shares its object
        // with one.
        B.Obj<AudioSource>("MusicManager").gameObject.AddComponent<csMusicManager>();
        B.Obj<AudioSource>("Sounds").gameObject.AddComponent<csSounds>();

        // Canvas runs before Main exists, which is why the panel buttons that call csMain use
        // lambdas instead of method groups.
        Canvas();

        GameObject main = B.Obj("Main");
        // csMain's demo field is set to true as soon as the component is added; csGirl then joins
        // it on the same object.
        main.AddComponent<csMain>().demo = true;
        main.AddComponent<csGirl>();
    }

    /// <summary>csPanelManager's object: its root panels (built inactive), imageBlack, the debug
    /// text.</summary>
    static void Canvas()
    {
        GameObject canvas = B.Obj("Canvas");
        // Buttons given pm.ShowMenu and the like bind their delegate to this one csPanelManager
        // instance at build time.
        csPanelManager pm = canvas.AddComponent<csPanelManager>();
        Transform t = canvas.transform;

        // Panels become Canvas children in call order, from Panel_Menu to Panel_WarnImpossible.
        // Each goes through Panel, so all of them start inactive.
        Menu(t, pm);
        Playing(t, pm);
        LevelSelect(t, pm);

        // Panel_About has no script, only a back button that goes to pm.ShowMenu.
        Transform about = Panel("Panel_About", t);
        B.Button("Btn_Back", about, pm.ShowMenu);

        // Editor, RandomPlayFinished and Panel_WarnImpossible take no pm. Their only button,
        // RandomPlayFinished's Next, calls the panel's own script.
        Editor(t);
        Options(t, pm);
        RandomPlay(t, pm);
        RandomPlayFinished(t);
        Panel("Panel_WarnImpossible", t);

        // Image_Black and DebugText are made with B.Obj rather than Panel, so unlike the panels
        // they start active.
        pm.imageBlack = B.Obj<Image>("Image_Black", t).gameObject;
        B.Text("DebugText", t).gameObject.AddComponent<csDebugText>();
    }

    static void Menu(Transform parent, csPanelManager pm)
    {
        Transform p = Panel("Panel_Menu", parent);
        csPanel_Menu menu = p.gameObject.AddComponent<csPanel_Menu>();
        // The logo holds csAnim_Logo and five bare children, counted from 1 as Letter1 to Letter5.
        menu.animLogo = B.Obj<csAnim_Logo>("Logo", p).gameObject;
        for (int i = 1; i <= 5; i++)
            B.Obj("Letter" + i, menu.animLogo.transform);
        // The warning starts active with the text "Demo version", so it is listed once the menu
        // panel is shown.
        menu.textDemoWarning = B.Text("Text_DemoWarning", p, "Demo version").gameObject;
        B.Button("Btn_Play", p, pm.Menu_PressPlay);
        B.Button("Btn_Options", p, pm.Menu_PressOptions);
        B.Button("Btn_Editor", p, pm.ShowEditor);
        B.Button("Btn_RandomPlay", p, pm.ShowRandomPlay);
        B.Button("Btn_About", p, pm.ShowAbout);
        B.Button("Btn_Quit", p, pm.Press_ApplicationQuit);
    }

    static void LevelSelect(Transform parent, csPanelManager pm)
    {
        Transform p = Panel("Panel_LevelSelect", parent);
        p.gameObject.AddComponent<csPanel_LevelSelect>();
        Transform view = B.Obj("Scroll View", p).transform;
        // This makes the chain Scroll View/Viewport/Content. Content is given no children anywhere
        // in this file.
        B.Obj("Content", B.Obj("Viewport", view).transform);
        B.Text("SelectedLevel", p);
        B.Button("Btn_Play", p, pm.LevelSelect_PressPlay);
        B.Button("Btn_Back", p, pm.LevelSelect_PressBack);
    }

    static void Editor(Transform parent)
    {
        Transform p = Panel("Panel_Editor", parent);
        csPanel_Editor ed = p.gameObject.AddComponent<csPanel_Editor>();
        ed.Panel_BlockButtons = B.Obj("Panel_BlockButtons", p);
        ed.Panel_BoardButtons = B.Obj("Panel_BoardButtons", p);
        ed.Text_BlockDescription = B.Text("Text_BlockDescription", p).gameObject;
        // ShowFeedback toggles the text's parent, hidden until a message is shown.
        ed.Text_Feedback = B.Text("Text_Feedback", B.Obj("Panel_Feedback", p, false).transform).gameObject;
        ed.Image_PenIndicator = B.Obj("Image_PenIndicator", p);
        // Serialized lists are never null in a loaded scene.
        ed.BoardManagementButtons = new List<GameObject>();
        ed.BlockTypeButtons = new List<GameObject>();
        ed.BlockSelectors = new List<GameObject>();
        ed.BlockLetters = new List<string>();
    }

    static void Options(Transform parent, csPanelManager pm)
    {
        Transform p = Panel("Panel_Options", parent);
        csPanel_Options op = p.gameObject.AddComponent<csPanel_Options>();
        // Text_Progress is made, but no field points to it, unlike Text_Message.
        B.Text("Text_Progress", p);
        op.text_Message = B.Text("Text_Message", p);
        // The label is a Text named "Text" inside the button. The click runs ToggleMute on this
        // panel's csPanel_Options, not on pm.
        B.Text("Text", B.Button("Button_Mute", p, op.ToggleMute).transform, "Mute Music");
        B.Button("Btn_Reset", p, pm.Options_PressReset);
        B.Button("Btn_SaveProgress", p, pm.Options_PressSaveProgress);
        B.Button("Btn_LoadProgress", p, pm.Options_PressLoadProgress);
        B.Button("Btn_Back", p, pm.ShowMenu);
    }

    static void RandomPlay(Transform parent, csPanelManager pm)
    {
        Transform p = Panel("Panel_RandomPlay", parent);
        csPanel_RandomPlay rp = p.gameObject.AddComponent<csPanel_RandomPlay>();
        rp.slider_monsDensity = B.Obj<Slider>("Slider_MonsterDensity", p);
        // Each slider lambda throws away the new value v, because the Change_ methods are called
        // with no arguments.
        rp.slider_monsDensity.onValueChanged.AddListener(v => rp.Change_MonsterDensity());
        rp.text_monsDensity = B.Text("Text_MonsterDensity", p);
        rp.slider_monsVariety = B.Obj<Slider>("Slider_MonsterVariety", p);
        rp.slider_monsVariety.onValueChanged.AddListener(v => rp.Change_MonsterVariety());
        rp.text_monsVariety = B.Text("Text_MonsterVariety", p);
        B.Button("Btn_Play", p, pm.RandomPlay_Play);
        B.Button("Btn_Back", p, pm.ShowMenu);
    }

    static void RandomPlayFinished(Transform parent)
    {
        Transform p = Panel("Panel_RandomPlay_Finished", parent);
        csPanel_RandomPlay_Finished f = p.gameObject.AddComponent<csPanel_RandomPlay_Finished>();
        // Both subpanels are built active, and nothing here hides either of them.
        f.subpanel_win = B.Obj("Subpanel_Win", p);
        f.subpanel_lose = B.Obj("Subpanel_Lose", p);
        f.text_description = B.Text("Text_Description", p);
        B.Button("Btn_Next", p, f.Press_Next);
    }

    /// <summary>Panel_Playing: the game's buttons, the side panel and the overlays csPanelManager
    /// switches.</summary>
    static void Playing(Transform parent, csPanelManager pm)
    {
        Transform p = Panel("Panel_Playing", parent);
        // Panel_SideGame is the first child of Panel_Playing, ahead of the buttons and overlays.
        SideGame(p);

        B.Button("Btn_Pause", p, pm.TogglePaused);
        B.Button("Btn_Hint", p, pm.ToggleHint);
        B.Button("Btn_Help", p, pm.ToggleHelp);
        B.Button("Btn_ZoomIn", p, pm.Game_PressZoomIn);
        B.Button("Btn_ZoomOut", p, pm.Game_PressZoomOut);
        B.Button("Btn_Restart", p, pm.Game_PressRestart);
        B.Button("Btn_Quit", p, pm.Game_PressQuit);

        // The win and lose panels are inactive children of Panel_Playing. They count as active in
        // the hierarchy only while Panel_Playing is active and they themselves have been shown.
        Transform win = Panel("Panel_WinLevel", p);
        csPanel_WinLevel w = win.gameObject.AddComponent<csPanel_WinLevel>();
        w.text_win = B.Text("Text_Win", win).gameObject;
        w.subPanel_RPStatus = RPStatus(win);
        // csMain._ is read inside the lambda when the button is clicked. At this point Main and
        // its csMain do not exist yet, because Build makes them after Canvas.
        B.Button("Btn_Next", win, () => csMain._.AfterRound_PressNext());
        B.Button("Btn_Replay", win, () => csMain._.RestartLevel());
        B.Button("Btn_Menu", win, () => csMain._.FinishGame());

        Transform lose = Panel("Panel_LoseLevel", p);
        csPanel_LoseLevel l = lose.gameObject.AddComponent<csPanel_LoseLevel>();
        B.Text("Text_DeathHeading", lose);
        B.Text("Text_DeathDescription", lose);
        l.subPanel_RPStatus = RPStatus(lose);
        // Both button sets are built active under Panel_LoseLevel. Which set is wanted is left to
        // csPanel_LoseLevel's two fields.
        l.subPanel_StandardLevel_Buttons = B.Obj("SubPanel_StandardLevel_Buttons", lose);
        Transform sl = l.subPanel_StandardLevel_Buttons.transform;
        B.Button("Btn_Retry", sl, () => csMain._.RestartLevel());
        B.Button("Btn_Previous", sl, () => csMain._.StartPreviousLevel());
        B.Button("Btn_LevelSelect", sl, () => csMain._.GotoLevelSelect());
        B.Button("Btn_Menu", sl, () => csMain._.FinishGame());
        l.subPanel_RandomPlay_Buttons = B.Obj("SubPanel_RandomPlay_Buttons", lose);
        Transform rb = l.subPanel_RandomPlay_Buttons.transform;
        // The random-play retry and quit buttons go through pm, while the standard-level buttons
        // above call csMain.
        B.Button("Btn_Retry", rb, pm.RandomPlay_LoseRetry);
        B.Button("Btn_Quit", rb, pm.RandomPlay_Quit);

        Transform paused = Panel("Panel_Paused", p);
        paused.gameObject.AddComponent<csPanel_Paused>().txtDetail = B.Text("Text_Detail", paused);
        B.Button("Btn_Resume", paused, pm.TogglePaused);
        B.Button("Btn_Restart", paused, pm.Game_PressRestart);
        B.Button("Btn_Quit", paused, pm.Game_PressQuit);

        Transform hints = Panel("Panel_Hints", p);
        // Panel_Hints and Panel_Prompts each get csAnimatedPanel before their own panel script.
        hints.gameObject.AddComponent<csAnimatedPanel>();
        csPanel_Hints h = hints.gameObject.AddComponent<csPanel_Hints>();
        h.txtHint = B.Text("Text_Hint", hints).gameObject;
        h.txtProgress = B.Text("Text_Progress", hints).gameObject;
        // The button is wired to h.SetHintText and also stored in btnNextHint on the same script.
        h.btnNextHint = B.Button("Btn_NextHint", hints, h.SetHintText).gameObject;
        B.Button("Btn_Close", hints, pm.ToggleHint);

        Transform prompts = Panel("Panel_Prompts", p);
        prompts.gameObject.AddComponent<csAnimatedPanel>();
        csPanel_Prompts pr = prompts.gameObject.AddComponent<csPanel_Prompts>();
        pr.txtPrompt = B.Text("Text_Prompt", prompts).gameObject;
        B.Button("Btn_OK", prompts, pm.HidePrompt);

        // Help runs last, so Panel_Help is the last child of Panel_Playing.
        Help(p, pm);
    }

    /// <summary>
    /// Each call builds a separate status subpanel, so win and lose each hold their own
    /// SubPanel_RPStatus with Text_Lives and Text_Stage. The GameObject is returned because the
    /// panel fields hold GameObjects.
    /// </summary>
    static GameObject RPStatus(Transform parent)
    {
        csPanel_RandomPlay_Status s = B.Obj<csPanel_RandomPlay_Status>("SubPanel_RPStatus", parent);
        s.text_lives = B.Text("Text_Lives", s.transform);
        s.text_stage = B.Text("Text_Stage", s.transform);
        return s.gameObject;
    }

    /// <summary>
    /// The 12 active and 4 passive names each become a ButtonPower_ child of the side panel, in
    /// array order, after ActivePowerPairSelector.
    /// </summary>
    static readonly string[] activePowers =
        { "Jump", "Shift", "Push", "Pull", "Defuse", "Dig", "Wall", "Trap", "Spiral", "Freezer", "Heater", "Cloner" };
    static readonly string[] passivePowers = { "CatFood", "Skates", "Slippers", "Stealth" };

    static void SideGame(Transform parent)
    {
        // The side panel itself is active, but it is inactive in the hierarchy until Panel_Playing
        // is shown.
        csPanel_SideGame sg = B.Obj<csPanel_SideGame>("Panel_SideGame", parent);
        Transform p = sg.transform;
        B.Text("Cats", p);
        B.Text("Gold", p);
        Transform sl = B.Obj("Panel_SL", p).transform;
        B.Text("Level", sl);
        B.Text("LevelName", sl);
        Transform rp = B.Obj("Panel_RP", p).transform;
        B.Text("Stage", rp);
        B.Text("Lives", rp);
        B.Obj("ActivePowerPairSelector", p);
        foreach (string power in activePowers)
            PowerButton(power, p);
        foreach (string power in passivePowers)
            PowerButton(power, p);
        // Transform.Find searches direct children by name, so this line needs the loop above to
        // have made ButtonPower_Trap and ButtonPower_Wall. If either name left activePowers, Find
        // would return null and Obj would make the Counter a root object.
        sg.counterTraps = B.Text("Counter", p.Find("ButtonPower_Trap")).gameObject;
        sg.counterWalls = B.Text("Counter", p.Find("ButtonPower_Wall")).gameObject;
    }

    static void PowerButton(string power, Transform parent)
    {
        // A power button has no Button component: only a bare Backing child and a Power child with
        // an Image.
        Transform b = B.Obj("ButtonPower_" + power, parent).transform;
        B.Obj("Backing", b);
        B.Obj<Image>("Power", b);
    }

    /// <summary>Five tabs; Blocks, Animals and Powers each hold the template entry Initialise
    /// clones.</summary>
    static void Help(Transform parent, csPanelManager pm)
    {
        Transform p = Panel("Panel_Help", parent);
        csPanel_Help help = p.gameObject.AddComponent<csPanel_Help>();
        // Each of the three list tabs gets exactly one HelpItem, stored as its orig field. General
        // and Controls get no items.
        help.tab_Blocks = B.Obj("Tab_Blocks", p);
        help.origHelpItem_Blocks = HelpItem(help.tab_Blocks.transform);
        help.tab_Animals = B.Obj("Tab_Animals", p);
        help.origHelpItem_Animals = HelpItem(help.tab_Animals.transform);
        help.tab_Powers = B.Obj("Tab_Powers", p);
        help.origHelpItem_Powers = HelpItem(help.tab_Powers.transform);
        help.tab_General = B.Obj("Tab_General", p);
        help.tab_Controls = B.Obj("Tab_Controls", p);
        // The tab buttons call csPanel_Help's ShowTab_ methods, and only Close goes back to pm.
        B.Button("Btn_Blocks", p, help.ShowTab_Blocks);
        B.Button("Btn_Animals", p, help.ShowTab_Animals);
        B.Button("Btn_Powers", p, help.ShowTab_Powers);
        B.Button("Btn_General", p, help.ShowTab_General);
        B.Button("Btn_Controls", p, help.ShowTab_Controls);
        B.Button("Btn_Close", p, pm.ToggleHelp);
    }

    static GameObject HelpItem(Transform tab)
    {
        // One template entry: Name and Description texts, both empty, plus an Image.
        Transform item = B.Obj("HelpItem", tab).transform;
        B.Text("Name", item);
        B.Text("Description", item);
        B.Obj<Image>("Image", item);
        return item.gameObject;
    }

    /// <summary>A panel as a saved scene holds it: inactive until it is first shown.</summary>
    static Transform Panel(string name, Transform parent)
    {
        // Children added later default to active. They report activeSelf true but not
        // activeInHierarchy until this panel is shown.
        return B.Obj(name, parent, false).transform;
    }
}
