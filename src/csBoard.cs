/*
 * Keeps one board alive across scene loads and exposes it, and its "Slidables" child, through
 * static fields.
 */
using UnityEngine;

public class csBoard : MonoBehaviour
{
    public static csBoard _;

    public static GameObject goSlidables;


    // Use this for initialization
    void Start()
    {
        if (_ != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(this);

        _ = this;

        goSlidables = transform.Find("Slidables").gameObject;
    }
}
