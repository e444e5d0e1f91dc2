/*
 * Tracks one power of a pair: GainPower and LosePower flip its availability, keep the parent
 * pair's flag in step, and brighten or dim its UI image and backing.
 */
using UnityEngine;

public class ActivePower
{
    public csPowerManager.ActivePowerNames name;
    public bool available;
    public ActivePowerPair parentPair;
    public int quantity;
    public csStatics.blockTypeNames cloneType;
    public GameObject go;
    public GameObject goBacking;
    public GameObject goImage;
    public int timer;

    public ActivePower(ActivePowerPair parentPair, csPowerManager.ActivePowerNames name)
    {
        this.name = name;
        this.parentPair = parentPair;
        this.quantity = 0;
        available = false;
    }

    public void GainPower()
    {
        available = true;
        parentPair.available = true;

        if (name == csPowerManager.ActivePowerNames.Defuse)
        {
            parentPair.bAction.GainPower();
        }

        if (name == csPowerManager.ActivePowerNames.Dig)
        {
            parentPair.bAction.GainPower();
        }

        // goImage and goBacking are not set by the constructor, so they must be assigned before
        // GainPower or LosePower runs.
        goImage.GetComponent<UnityEngine.UI.Image>().color = Color.white;
        goBacking.SetActive(true);
    }

    public void LosePower()
    {
        quantity = 0;
        timer = -1;

        available = false;
        // The pair stays available while either of its two powers is still available.
        parentPair.available = parentPair.aAction.available || parentPair.bAction.available;
        goImage.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
        goBacking.SetActive(false);
    }
}
