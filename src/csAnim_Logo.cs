/*
 * Animates the logo's child objects as letters that drop into place. The first call to StartBounce
 * builds one BounceLetter per child, and later calls reuse that list. Each letter starts 200 units
 * above its rest position, with a random sideways offset of up to 50, and starts moving 5 frames
 * after the letter before it. Each run puts every letter back at its start, then runs 500 frames.
 * In each frame it moves the letters whose delay has passed and then yields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class csAnim_Logo : MonoBehaviour
{
    /// <summary>
    /// This list is built lazily on the first StartBounce call and is never rebuilt, so children
    /// added later are not animated.
    /// </summary>
    List<BounceLetter> bounceLetters;

    float frameCt;
    // Use this for initialization
    public IEnumerator StartBounce()
    {
        if (bounceLetters == null)
        {
            frameCt = 0;
            int ct = 0;

            bounceLetters = new List<BounceLetter>();
            foreach (Transform child in transform)
            {
                // The count is incremented before the delay is set, so the first letter waits 5
                // frames, the second 10, and so on.
                ct++;
                BounceLetter bounceLetter = new BounceLetter();

                bounceLetter.go = child.gameObject;
                bounceLetter.startPos = child.transform.localPosition;
                bounceLetter.endPos = child.transform.localPosition;

                bounceLetter.startPos.y += 200;
                bounceLetter.startPos.x += UnityEngine.Random.Range(-50f, 50f);

                bounceLetter.startDelay = ct * 5;

                bounceLetters.Add(bounceLetter);
            }
        }

        for (int i = 0; i < bounceLetters.Count; i++)
        {
            bounceLetters[i].Reset();
            frameCt = 0;
        }


        while (frameCt < 500)
        {
            frameCt++;
            for (int i = 0; i < bounceLetters.Count; i++)
            {
                BounceLetter bounceLetter = bounceLetters[i];
                // Letters whose delay has not passed stay at their start position.
                if (frameCt > bounceLetter.startDelay)
                {
                    bounceLetter.Bounce();
                }
            }
            // Yielding 0 waits one frame, so the 500 iterations take 500 frames.
            yield return 0;
        }
    }
}

class BounceLetter
{
    public GameObject go;


    public Vector3 startPos;
    public Vector3 endPos;
    public Vector3 speed;
    public float startDelay;


    public void Reset()
    {
        go.transform.localPosition = startPos;
    }


    /// <summary>
    /// Applies one step of a damped spring toward the rest position. For example, starting 200
    /// above it, the speed becomes -4 and is then damped to -3.6, so the letter first moves 3.6
    /// down.
    /// </summary>
    public void Bounce()
    {
        Vector3 forceDir = endPos - go.transform.localPosition;
        speed = speed + (forceDir * .02f);
        speed *= .9f;

        go.transform.localPosition += speed;
    }
}
