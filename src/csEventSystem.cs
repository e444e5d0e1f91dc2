/*
 * Keeps one persistent EventSystem holder. Each frame it plays a hover sound when UI selection
 * moves to a new object. If selection is lost, it reselects the last active button so keyboard
 * navigation keeps a target. SelectQuietly selects after a short delay and uses muteNextOne to
 * skip the sound for that one change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class csEventSystem : MonoBehaviour
{
    public static csEventSystem _;
    EventSystem ev;
    GameObject lastSelectedObject;
    public static bool muteNextOne;
    void Start()
    {
        ev = GetComponent<EventSystem>();
        // Only the first instance survives; later copies destroy themselves.
        if (_ != null)
        {
            Destroy(gameObject);
            return;
        }
        _ = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        // While nothing was selected last frame, the current selection is only recorded, so that
        // first selection plays no sound.
        if (lastSelectedObject == null)
        {
            lastSelectedObject = ev.currentSelectedGameObject;
            return;
        }
        if (ev.currentSelectedGameObject != lastSelectedObject && ev.currentSelectedGameObject != null)
        {
            if (muteNextOne)
            {
                muteNextOne = false;
            }
            else
            {
                csSounds.PlaySound(csSounds.SoundNames.ButtonOver);
            }
        }
        // anti-gray button prevention:
        else if (ev.currentSelectedGameObject == null)
        {
            Debug.LogError("Null SELECTED!");
            if (lastSelectedObject.gameObject.activeInHierarchy)
            {
                Button b = lastSelectedObject.GetComponent<Button>();
                if (b != null)
                {
                    b.Select();
                    b.OnSelect(null);
                }
            }
        }
        lastSelectedObject = ev.currentSelectedGameObject;
    }

    public static void SelectQuietly(Selectable sel)
    {
        // The coroutine is hosted on csMain's object, not on this one.
        csMain._.StartCoroutine(_.CoSelectAfterDelay(sel));
    }
    public IEnumerator CoSelectAfterDelay(Selectable sel)
    {
        yield return new WaitForSeconds(0.1f);
        // The check comes after the 0.1 s wait, so a selectable disabled in the meantime is
        // skipped and the mute flag is not left set.
        if (sel.isActiveAndEnabled)
        {
            muteNextOne = true;
            sel.Select();
            sel.OnSelect(null);
        }
    }
}
