/*
 * Awake stores the first instance and its Text component in static fields; later instances leave
 * them unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class csDebugText : MonoBehaviour
{
    public static csDebugText _;
    public static Text _TextObject;


    private void Awake()
    {
        if (_ == null)
        {
            _ = this;
            _TextObject = GetComponent<Text>();
        }
    }

    public static void Log(string s)
    {
    }
}
