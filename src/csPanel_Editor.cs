/*
 * The level editor screen. When shown, it builds a palette of block-type buttons and a set of
 * board-management buttons, builds the board from LevelData.blocks, and puts a clickable selector
 * on every floor. LevelData.blocks is a square grid of strings, one letter per block. Clicking a
 * palette button sets penBTD; clicking a floor paints that block and rewrites LevelData from the
 * board, keeping the strings and the board in step. Resize, fill, clear, import and load edit the
 * strings and then rebuild the whole board from them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.UI;

public partial class csPanel_Editor : MonoBehaviour
{
    /// <summary>
    /// Set in every Awake with no duplicate check, so the most recent instance wins.
    /// </summary>
    public static csPanel_Editor _;
    public GameObject Panel_BlockButtons;
    public GameObject Panel_BoardButtons;

    public GameObject Text_BlockDescription;
    public GameObject Text_Feedback;
    public GameObject Image_PenIndicator;

    public List<GameObject> BoardManagementButtons;
    public List<GameObject> BlockTypeButtons;
    public List<GameObject> BlockSelectors;
    public List<string> BlockLetters;

    public csLevelData LevelData;

    /// <summary>
    /// Set by UpdatePenBTD. csButtonEditorSelector refuses floor clicks while this is null.
    /// </summary>
    public csBlockTypeData penBTD;
    public csBlock focussedBlock;

    private void Awake()
    {
        _ = this;
    }
    public void OnShown()
    {
        StartCoroutine(CoOnShown());
    }
    public IEnumerator CoOnShown()
    {

        yield return 0;
        csCurrentLevel._gameType = csCurrentLevel.GameTypes.Editor;
        // DrawButtons must come before the pen update, which reads the first palette button; with
        // no block types, First() throws.
        DrawButtons();
        DrawBoard();
        // set the active pen
        UpdatePenBTD(BlockTypeButtons.First().GetComponent<csButtonEditor>());
        csGirl.HideGirl();
        Debug.Log("Editor btd: " + penBTD.name.ToString());
    }

    /// <summary>
    /// Makes the palette, one button per block type in BlockData order, then the board buttons.
    /// OnExit destroys them, so the lists start afresh.
    /// </summary>
    public void DrawButtons()
    {
        BlockTypeButtons = new List<GameObject>();
        BlockLetters = new List<string>();
        BoardManagementButtons = new List<GameObject>();
        foreach (csBlockTypeData btd in csStatics.blockTypes)
        {
            GameObject btn = MakeButton(Panel_BlockButtons, "Btn_Block_" + btd.name, btd.label);
            btn.AddComponent<csButtonEditor>().letter = btd.letter;
            BlockLetters.Add(btd.letter);
            BlockTypeButtons.Add(btn);
        }
        var actions = new (string, UnityAction)[] { ("Bigger", Btn_Bigger), ("Smaller", Btn_Smaller), ("Fill", Btn_Fill),
            ("Clear", Btn_Clear), ("Export", Btn_Export), ("Import", Btn_Import), ("Save", Btn_Save), ("Load", Btn_Load),
            ("MoveUp", Btn_MoveUp), ("MoveDown", Btn_MoveDown), ("MoveLeft", Btn_MoveLeft), ("MoveRight", Btn_MoveRight),
            ("Play", csPanelManager._.PlayEditor), ("Back", csPanelManager._.ShowMenu) };
        foreach (var (caption, action) in actions)
        {
            GameObject btn = MakeButton(Panel_BoardButtons, "Btn_" + caption, caption);
            btn.GetComponent<Button>().onClick.AddListener(action);
            BoardManagementButtons.Add(btn);
        }
    }
    GameObject MakeButton(GameObject panel, string name, string caption)
    {
        // The caption goes to the first child's Text, so the prefab's label must be child 0.
        GameObject btn = Instantiate(Resources.Load<GameObject>("Prefabs/EditorButton"), panel.transform);
        btn.name = name;
        btn.transform.GetChild(0).GetComponent<Text>().text = caption;
        return btn;
    }

    public void OnExit()
    {
        // Block selectors sit on the floor objects and are not destroyed here.
        BoardManagementButtons.ForEach(x => Destroy(x));
        BlockTypeButtons.ForEach(x => Destroy(x));
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Builds size rows of size copies of letter. For example, (' ', 3) gives three strings of
    /// three spaces.
    /// </summary>
    public List<string> getBlankELD(char letter, int size)
    {
        List<string> result = new List<string>();
        for (int r = 0; r < size; r++)
        {
            result.Add("".PadRight(size, letter));
        }
        return result;
    }
    public void UpdatePenBTD(csButtonEditor btn)
    {
        penBTD = csStatics.GetBlockTypeFromLetter(btn.letter);
        // Bold name, then the description with each <br> turned into a line break.
        string description = "<b>" + penBTD.name.ToString() + "</b>" + "\r\n" + penBTD.description.Replace("<br>", "\r\n");
        Text_BlockDescription.GetComponent<Text>().text = description;

        // The pen indicator moves onto the chosen button's position.
        Image_PenIndicator.transform.position = btn.gameObject.transform.position;

    }

    public void DrawBoard()
    {
        Debug.Log("Draw Editor Board.");
        // A blank 7×7 board is made only the first time; later shows keep the existing LevelData.
        if (LevelData == null)
        {
            LevelData = new csLevelData();
            LevelData.blocks = getBlankELD(' ', 7);
        }

        RebuildEditorFromString();



    }
    public void RebuildEditorFromString()
    {
        csBlockManager.ClearLevel();
        csBlockRendering.ClearObjectPools();
        csBlockManager.BuildLevel(LevelData);
        csBoard._.gameObject.SetActive(true);

        // focus on mid
        int focus = Mathf.FloorToInt(csBlockManager.slots.Count / 2);
        focussedBlock = csBlockManager.slots[focus][focus].block;
        csCamera.ZoomToBlock(focussedBlock, true);

        csBlockRendering.RenderBlocks();

        GameObject prefab = Resources.Load<GameObject>("Prefabs/EditorBlockSelector");
        BlockSelectors.Clear();
        foreach (var rowOfBlocks in csBlockManager.blocks)
        {
            foreach (var block in rowOfBlocks)
            {
                foreach (GameObject floor in block.goFloors)
                {
                    // One selector per floor object, each pointing back at its block for painting.
                    GameObject blockSelector = Instantiate(prefab, floor.transform);
                    blockSelector.GetComponent<csButtonEditorSelector>().block = block;
                    BlockSelectors.Add(blockSelector);
                }
            }
        }
    }

    /// <summary>
    /// Rows follow slots order, each row joining its blocks' letters. The strings therefore match
    /// the board's current state after any painting.
    /// </summary>
    public void ResetStringFromBlocks()
    {
        LevelData.blocks = new List<string>();
        foreach (List<csSlot> slotRow in csBlockManager.slots)
        {
            string row = "";
            foreach (csSlot slot in slotRow)
            {
                row += slot.block.letter;
            }
            LevelData.blocks.Add(row);
        }
    }

    /// <summary>
    /// Save and Load keep the export text in PlayerPrefs; with nothing saved the board stays.
    /// </summary>
    public void Btn_Load()
    {
        if (PlayerPrefs.HasKey("EditorLevel"))
            ImportFromString(PlayerPrefs.GetString("EditorLevel"), "Loaded.");
    }
    public void Btn_Save()
    {
        PlayerPrefs.SetString("EditorLevel", GetExportString());
        StartCoroutine(ShowFeedback("Saved."));
    }
    /// <summary>
    /// Grows the board by one row and one column of spaces, up to 15; for example, 7 rows become 8
    /// strings of 8. The board is read back into the strings first, so painted blocks are kept.
    /// </summary>
    public void Btn_Bigger()
    {

        ResetStringFromBlocks();
        int newSize = LevelData.blocks.Count + 1;
        if (newSize > 15)
            return;

        for (int x = 0; x < LevelData.blocks.Count; x++)
        {
            LevelData.blocks[x] += " ";

        }
        var lastLine = "".PadRight(newSize, ' ');
        LevelData.blocks.Add(lastLine);
        RebuildEditorFromString();
    }
    /// <summary>
    /// Shrinks to no less than 5 by dropping the last column and the last row. For example, going
    /// from 8 to 7 keeps the first 7 characters of the first 7 rows.
    /// </summary>
    public void Btn_Smaller()
    {

        int newSize = LevelData.blocks.Count - 1;
        if (newSize < 5)
            return;
        for (int x = 0; x < LevelData.blocks.Count; x++)
        {
            LevelData.blocks[x] = LevelData.blocks[x].Substring(0, newSize);
        }
        LevelData.blocks.RemoveAt(LevelData.blocks.Count - 1);
        RebuildEditorFromString();
    }
    public void Btn_Export()
    {
        GUIUtility.systemCopyBuffer = GetExportString();
        StartCoroutine(ShowFeedback("Exported to clipboard."));
    }
    /// <summary>
    /// Each row becomes a quoted string followed by a comma and CRLF. ImportFromString strips that
    /// format back off.
    /// </summary>
    string GetExportString()
    {
        string export = "";
        foreach (var row in LevelData.blocks)
        {
            export += "\"" + row + "\",\r\n";
        }
        return export;
    }
    public void Btn_Import()
    {
        ImportFromString(GUIUtility.systemCopyBuffer, "Imported from clipboard.");
    }
    void ImportFromString(string levelText, string feedback)
    {

        // Splitting on commas leaves an empty last piece after an export's trailing comma; that
        // piece is removed below.
        var rows = levelText.Split(',').ToList();
        for (int x = 0; x < rows.Count(); x++)
        {
            // cut the bits that are not useful to non-coders
            rows[x] = rows[x].Trim().Replace("\"", "").Replace("\"", "").Replace("\r\n", ""); ;
        }

        // remove surplus at the end of the list
        if (rows[rows.Count() - 1] == "")
            rows.RemoveAt(rows.Count() - 1);

        // check for crazy strings
        int rowCount = rows.Count();
        // Empty input ends up here: the single empty piece is removed, leaving no rows.
        if (rowCount == 0)
        {
            Debug.LogError("Bad string level length: no rows");
            return;
        }
        for (int x = 0; x < rowCount; x++)
        {
            // Every row must be as long as the row count, so only square boards are accepted. On
            // failure, LevelData is unchanged and no feedback shows.
            if (rows[x].Length != rowCount && x < rowCount)
            {
                Debug.LogError("Bad string level length: " + rows[x].Length.ToString()+ " "+ rowCount.ToString());
                return;
            }
        }

        LevelData.blocks = rows;

        Debug.Log("Import and build: " + rows);
        RebuildEditorFromString();
        StartCoroutine(ShowFeedback(feedback));
    }

    public void Btn_Fill()
    {
        // char.Parse needs the pen letter to be exactly one character. Every cell is filled with
        // the pen type at the current size.
        LevelData.blocks = getBlankELD(char.Parse(penBTD.letter), LevelData.blocks.Count);
        RebuildEditorFromString();
    }

    public void Btn_Clear()
    {
        LevelData.blocks = getBlankELD(' ', LevelData.blocks.Count);
        RebuildEditorFromString();
    }

    public void Btn_MoveUp()
    {
        Debug.Log("move up");
        // Focus follows the slot's neighbour links. The camera pans with false as the second
        // argument, unlike the true used when rebuilding.
        focussedBlock = focussedBlock.slot.neighUp.block;
        csCamera.ZoomToBlock(focussedBlock, false);

    }
    public void Btn_MoveDown()
    {
        focussedBlock = focussedBlock.slot.neighDown.block;
        csCamera.ZoomToBlock(focussedBlock, false);
    }
    public void Btn_MoveRight()
    {
        focussedBlock = focussedBlock.slot.neighRight.block;
        csCamera.ZoomToBlock(focussedBlock, false);
    }
    public void Btn_MoveLeft()
    {
        focussedBlock = focussedBlock.slot.neighLeft.block;
        csCamera.ZoomToBlock(focussedBlock, false);
    }
    public IEnumerator ShowFeedback(string message)
    {
        // The feedback box is the text's parent; it shows for two seconds and then hides.
        Text_Feedback.transform.parent.gameObject.SetActive(true);
        Text_Feedback.GetComponent<Text>().text = message;
        yield return new WaitForSeconds(2);
        Text_Feedback.transform.parent.gameObject.SetActive(false);
    }
}
