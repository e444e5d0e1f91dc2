using UnityEngine;

/// <summary>
/// Only tags a button with a power name; the empty Start and Update add no behaviour.
/// </summary>
public class csButtonPower : MonoBehaviour
{

    public csPowerManager.ActivePowerNames powerName;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
