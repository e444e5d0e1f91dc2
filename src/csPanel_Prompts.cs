/*
 * Holds the prompt panel: Initialise registers the static instance and records the starting
 * position, and SetPromptText replaces the prompt's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class csPanel_Prompts : MonoBehaviour
{
    public static csPanel_Prompts _;

    public GameObject txtPrompt;

    public Vector3 startPos;

    // Use this for initialization
    public void Initialise ()
    {
        _ = this;

        startPos = transform.position;

        Debug.Log("Init panel prompts");
    }

    public void SetPromptText(string prompt)
    {
        this.txtPrompt.GetComponent<Text>().text = prompt;
    }
}
