/*
 * Slides a panel vertically between its Awake position and a point 200 units below it, over about
 * ten frames with an ease-out curve. Incoming panels rise into place, and outgoing panels drop and
 * are then deactivated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class csAnimatedPanel : MonoBehaviour
{

    private Vector3 startPos;
    public void Awake()
    {
        startPos = transform.position;

    }
    public IEnumerator CoAnim(bool incoming)
    {
        var pos1 = startPos;
        var pos2 = startPos;
        if (incoming)
        {
            pos1.y -= 200;
        }
        else
        {
            pos2.y -= 200;
        }
        float n = 10;
        float durationInv = 1 / n;
        for (float i = 0; i < 1; i += durationInv)
        {
            // Ease-out: at i = 0.5, xn is 0.5 and x = 1 - 0.25 = 0.75, so most of the travel
            // happens in the early frames.
            float xn = 1 - i;
            float x = 1 - xn * xn;
            transform.position = Vector3.Lerp(pos1, pos2, x);
            yield return 0;

        }
        // Snaps back to the rest position so the next run starts from it. An outgoing panel is
        // then hidden while sitting there.
        transform.position = startPos;
        if (!incoming)
        {
            gameObject.SetActive(false);
        }

    }

}
