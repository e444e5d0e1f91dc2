using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks a level on the level select screen; Start wires the click, so no inspector listener is
/// needed.
/// </summary>
public class csButtonLevelSelect : MonoBehaviour
{
    public int levelNum;
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(HandleClick);
    }

    public void HandleClick()
    {
        csCurrentLevel.currentLevelNum = levelNum;
        csPanel_LevelSelect.UpdateLevelChoice();
    }
}
