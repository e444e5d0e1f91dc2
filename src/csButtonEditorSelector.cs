/*
 * Sits over an editor floor tile. A click paints that block with the current pen type, re-renders
 * it and rewrites the editor's level strings from the board.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class csButtonEditorSelector : MonoBehaviour
{
    public csBlock block;

    private void OnMouseDown()
    {
        Debug.Log("block OMD");
        // ignore clicked over UI.
        if (EventSystem.current.IsPointerOverGameObject()) return;
        // With no pen chosen, the click is dropped with an error and the block stays as it was.
        if (csPanel_Editor._.penBTD == null)
        {
            Debug.LogError("ButEdSel has no editorBTD");
            return;
        }

        block.SetFloorAndItemType(csPanel_Editor._.penBTD);
        block.letter = csPanel_Editor._.penBTD.letter;

        csBlockRendering.RenderBlock(block);
        // Board text is rebuilt after each paint so that Export and Save see the change.
        csPanel_Editor._.ResetStringFromBlocks();

    }
}
