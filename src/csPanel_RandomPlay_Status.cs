using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies the current run's lives and stage counts into this subpanel's two texts each time it is
/// shown.
/// </summary>
public class csPanel_RandomPlay_Status : MonoBehaviour
{
    public  Text    text_lives,text_stage;

    public void    OnShown()
    {
        this.text_lives.text        =   csCurrentLevel.lives.ToString();
        this.text_stage.text        =   csCurrentLevel.stage.ToString();
    }
}
