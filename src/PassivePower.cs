/*
 * Holds an on/off power with no pair: GainPower marks it available and shows its image at full
 * opacity along with its backing, and LosePower reverses both, dimming the image to half alpha.
 */
using UnityEngine;

public class PassivePower
{
    public csPowerManager.PassivePowerNames name;
    public GameObject go;
    public GameObject goBacking;
    public GameObject goImage;
    public bool available;

    public PassivePower(csPowerManager.PassivePowerNames name)
    {
        this.name = name;
        available = false;
    }

    public void GainPower()
    {
        available = true;
        goImage.GetComponent<UnityEngine.UI.Image>().color = Color.white;
        goBacking.SetActive(true);
    }

    public void LosePower()
    {
        available = false;
        goImage.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.5f);
        goBacking.SetActive(false);
    }
}
