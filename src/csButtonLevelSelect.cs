/*
 * A level-select button that makes its levelNum current, then refreshes the level choice and the
 * selector, passing the previous number to the selector.
 */
using UnityEngine;
using UnityEngine.UI;

public class csButtonLevelSelect : MonoBehaviour
{
    public int levelNum;
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(HandleClick);
    }

    public void HandleClick()
    {
        int oldLevelNum = csCurrentLevel.currentLevelNum;
        csCurrentLevel.currentLevelNum = levelNum;
        csPanel_LevelSelect.UpdateLevelChoice();
        csPanel_LevelSelect.UpdateLevelSelector(oldLevelNum);
    }
}
