/*
 * Builds a grid of numbered level buttons and tracks which level is selected. Initialise loads
 * level data and lays out one button per level, fifteen to a row, keeping them in the static
 * buttons list whose index is the level number minus one. MoveSelectedLevel shifts
 * csCurrentLevel.currentLevelNum, UpdateLevelChoice writes the chosen level's details and
 * UpdateLevelSelector recolours one button. Both of those static methods first run Initialise if
 * no instance is registered.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class csPanel_LevelSelect : MonoBehaviour
{
    public static csPanel_LevelSelect panel_LevelSelect;

    public static   int     colCount;

    public          void    Initialise()
    {
        panel_LevelSelect   =   this;

        if(!gameObject.activeInHierarchy)
        {
            Debug.Log("self setting active");

            gameObject.SetActive(true);
        }

        Button  butPref =   Resources.Load<Button>("ButtonLevelSelect");

        csLevelManager.LoadLevelData();

        colCount                =   15;

        int         levelCount  =   csLevelManager.levelData.Count;

        // Rows span 480 units, so with fifteen columns each cell is 32 units wide and each button
        // is scaled to 32/40 = 0.8.
        float   buttonWidth =   480f / colCount;

        Transform   contentPanel   =   this.transform.Find("Scroll View").transform.Find("Viewport").transform.Find("Content").transform;

        Vector3     butOffset   =   new Vector3(buttonWidth * 0.75f,-buttonWidth * 0.6f);

        buttons                    =   new List<GameObject>();

        for (int i = 0; i < levelCount; i++)
        {
            
            GameObject  butObj  =   GameObject.Instantiate(butPref).gameObject;

            // For example, index 17 gives column 2 and row 1, so the button sits at (64, -32) plus
            // the offset (24, -19.2).
            int         col     =   i % colCount;
            int         row     =   (i - col) / colCount;

            butObj.transform.SetParent(contentPanel.transform);

            butObj.transform.localPosition        =   new Vector3(col * buttonWidth, -row * buttonWidth,0) + butOffset;
            butObj.transform.localScale           =   new Vector3(buttonWidth / 40,buttonWidth / 40,buttonWidth / 40);

            butObj.transform.GetChild(0).GetComponent<Text>().text = (i + 1).ToString();

            butObj.GetComponent<csButtonLevelSelect>().levelNum =   i + 1;

            buttons.Add(butObj);

            // The button was just added, so buttons[i] exists when it is coloured here, and
            // panel_LevelSelect is already set, so Initialise does not run again.
            UpdateLevelSelector(i + 1);
        }
    }

    public static  void    UpdateLevelChoice()
    {
        if(panel_LevelSelect == null)
        {
            csPanelManager.activeRootPanel.GetComponent<csPanel_LevelSelect>().Initialise();
        }

        csLevelData    chosenLevel     =   csLevelManager.levelData[csCurrentLevel.currentLevelNum - 1];

        string  details =   "Level: " + csCurrentLevel.currentLevelNum.ToString() + "\n" + chosenLevel.title + "\nDifficulty: " + chosenLevel.difficulty.ToString();

        panel_LevelSelect.transform.Find("SelectedLevel").GetComponent<Text>().text  =   details;

        UpdateLevelSelector(csCurrentLevel.currentLevelNum);
    }

    public  static  void    MoveSelectedLevel(int dir)
    {
        int     oldLevelNum =   csCurrentLevel.currentLevelNum;
        // Direction 1 moves up a row, 2 moves right, 3 moves down a row and 4 moves left; any
        // other value leaves the number unchanged. Moving right from the end of a row lands on the
        // start of the next row.
        switch(dir)
        {
            case 1: csCurrentLevel.currentLevelNum -= csPanel_LevelSelect.colCount;    break;
            case 2: csCurrentLevel.currentLevelNum++;                                  break;
            case 3: csCurrentLevel.currentLevelNum += csPanel_LevelSelect.colCount;    break;
            case 4: csCurrentLevel.currentLevelNum--;                                  break;
        }

        // For example, level 3 moved with dir 1 gives 3 - 15 = -12, which is clamped to 1.
        csCurrentLevel.currentLevelNum  =   Mathf.Clamp(csCurrentLevel.currentLevelNum,1,csLevelManager.levelData.Count);

        UpdateLevelChoice();

        // The old button is recoloured after currentLevelNum has changed, so it loses its
        // highlight; if clamping left the number unchanged, that button keeps the highlight.
        UpdateLevelSelector(oldLevelNum);
    }

    public  static  List<GameObject>    buttons;

    public  static  void                    UpdateLevelSelector(int levelNum)
    {
        if(panel_LevelSelect == null)
        {
            csPanelManager.activeRootPanel.GetComponent<csPanel_LevelSelect>().Initialise();
        }

        csLevelData    levelInfo    =   csLevelManager.levelData[levelNum - 1];

        Image   img =   buttons[levelNum - 1].GetComponent<Image>();

        // The highlight for the selected level takes precedence over the green used for levels
        // with status 1.
        if(csCurrentLevel.currentLevelNum == levelNum)
        {
            img.color   =   new Color(1.0f,0.5f,0.5f);
        }
        else if(levelInfo.status == 1)
        {
            img.color   =   Color.green;
        }
        else
        {
            img.color   =   Color.white;
        }
    }

}
