/*
 * A palette button that, when clicked, makes the block type for its letter the editor's current
 * pen.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class csButtonEditor : MonoBehaviour , IPointerClickHandler
{
    public string letter;

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("New active letter: " + letter);
        csPanel_Editor._.UpdatePenBTD(this);
        
    }
}
