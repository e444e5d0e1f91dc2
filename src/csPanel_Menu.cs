/*
 * Keeps one persistent main-menu instance, and each time the menu is shown it starts the logo's
 * bounce coroutine on this object and shows the demo warning only when csMain reports demo mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class csPanel_Menu : MonoBehaviour
{
    public static csPanel_Menu _;

    public GameObject   animLogo, textDemoWarning;
    public void Awake()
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

    public  void    OnShown()
    {
        StartCoroutine(animLogo.GetComponent<csAnim_Logo>().StartBounce());

        textDemoWarning.SetActive(csMain._.demo);
    }
}
