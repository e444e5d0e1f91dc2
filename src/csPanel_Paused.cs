/*
 * Keeps one persistent pause panel and fills its detail text from csDialogs.GetPauseText each time
 * the panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class csPanel_Paused : MonoBehaviour
{
    public static csPanel_Paused _;

    public Text                     txtDetail;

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

    public void     OnShown()
    {
        this.txtDetail.text =   csDialogs.GetPauseText();
    } 
}
