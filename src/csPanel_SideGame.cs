/*
 * Drives the in-game side panel, which shows cat and gold counts against the level's targets, a
 * level or random-play header, and the trap and wall power counts. UpdateAll refreshes all of
 * these from csCurrentLevel, csBlockManager.levelData and csPowerManager. Update polls each frame
 * for the previous and next power keys to cycle the current power pair. Awake keeps one persistent
 * instance, and the update methods write through that instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class csPanel_SideGame : MonoBehaviour
{
    public static csPanel_SideGame _;

    public GameObject   counterTraps, counterWalls;

    void Awake()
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

    public  static bool _bUpdateCounters;

    public void UpdateCats(int cats,int catTarget)
    {
        // The text reads like "Cats: 2/5", and the text object is found by child name on every
        // call.
        _.transform.Find("Cats").GetComponent<Text>().text   =   "Cats: " + cats.ToString() + "/" + catTarget.ToString();
    }

    public void UpdateGold(int gold,int goldTarget)
    {
        _.transform.Find("Gold").GetComponent<Text>().text   =   "Gold: " + gold.ToString() + "/" + goldTarget.ToString();
    }

    public  void    UpdateLevel()
    {
        GameObject  panelLevel  =   _.transform.Find("Panel_SL").gameObject;
        GameObject  panelRP     =   _.transform.Find("Panel_RP").gameObject;

        // Standard levels show the level number and title, random play shows stage and lives, and
        // any other game type hides both headers.
        if (csCurrentLevel._gameType == csCurrentLevel.GameTypes.StandardLevels)
        {
            panelRP.SetActive(false);
            panelLevel.SetActive(true);

            // main game
            panelLevel.transform.Find("Level").GetComponent<Text>().text   =   "Level: " + csCurrentLevel.currentLevelNum.ToString();

            // currentLevelNum counts from 1, hence the minus one when indexing levelData.
            panelLevel.transform.Find("LevelName").GetComponent<Text>().text   =   csLevelManager.levelData[csCurrentLevel.currentLevelNum - 1].title;
        }
        else if (csCurrentLevel._gameType == csCurrentLevel.GameTypes.Random)
        {
            panelLevel.SetActive(false);
            panelRP.SetActive(true);

            panelRP.transform.Find("Stage").GetComponent<Text>().text   =   "Stage: " + csCurrentLevel.stage.ToString();

            panelRP.transform.Find("Lives").GetComponent<Text>().text   =   "Lives: " + csCurrentLevel.lives.ToString();
        }
        else
        {
            panelLevel.SetActive(false);
            panelRP.SetActive(false);
        }
    }

    public void UpdateAll()
    {
        this.UpdateCats(csCurrentLevel._Count_Cats,csBlockManager.levelData.catTarget);
        this.UpdateGold(csCurrentLevel._Count_Gold,csBlockManager.levelData.goldTarget);
        this.UpdateLevel();
        this.UpdatePowerQuantities();
    }

    public void Update()
    {
        if (csInputs.KeyDown_PrevPower())
        {
            // Both keys are checked every frame, so pressing both in the same frame cycles back
            // and then forward.
            csPowerManager.CycleCurrentPowerPair(-1);
        }
        if (csInputs.KeyDown_NextPower())
        {
            csPowerManager.CycleCurrentPowerPair( 1);
        }
    }

    public  void    UpdatePowerQuantities()
    {
        // Both counters read the quantity from the active power found by name, so entries for Trap
        // and Wall must exist.
        ActivePower     power   =   csPowerManager.GetActivePowerFromName(csPowerManager.ActivePowerNames.Trap);

        _.counterTraps.GetComponent<Text>().text   =   (power.quantity).ToString();

        power   =   csPowerManager.GetActivePowerFromName(csPowerManager.ActivePowerNames.Wall);

        _.counterWalls.GetComponent<Text>().text   =   (power.quantity).ToString();
    }
}
