/*
 * Drives the one persistent game camera. ZoomInOnGirl records a follow offset and rotation from a
 * framing pose, then places the camera close to the girl. While the game is playing, Update eases
 * the camera toward the girl plus that offset, and the mouse wheel changes the zoom through the
 * field of view. The light colour fade runs as a coroutine on csMain and switches the snow effect
 * at its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class csCamera : MonoBehaviour
{
    /// <summary>
    /// Holds the first instance; any later instance destroys itself in Awake.
    /// </summary>
    public static csCamera _;
    public static Camera gameCam;
    /// <summary>
    /// camOffset and camRotation are written by ZoomInOnGirl and read by Update every frame while
    /// playing.
    /// </summary>
    public static Vector3 camOffset;
    public static Quaternion camRotation;

    public static Vector3 camQuadrantOffset;

    public GameObject goLight;
    public static float zoomLevel;

    public GameObject goSnowEffect;
    public GameObject goBackdrop;

    void Awake()
    {
        if (_ != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(this);

        _ = this;

        gameCam = _.GetComponent<Camera>();

        // A zoom level of 0.5 gives a field of view of 30 + 0.5 × 35 = 47.5.
        zoomLevel = .5f;
        Zoom_Inc(0);
        goSnowEffect.SetActive(false);
    }

    public static void ZoomInOnGirl()
    {
        Debug.Log("cam zoom in on girl");
        // This first pose, 13 back and 4 below, is only measured to get the follow offset and
        // rotation.
        _.transform.position = csGirl.go.transform.position + new Vector3(0, -4f, -13f);
        _.transform.LookAt(csGirl.go.transform.position + new Vector3(0, -1, 0));

        camOffset = _.transform.position - csGirl.go.transform.position;
        camRotation = _.transform.rotation;

        // The camera is then moved close to the girl, so Update's easing pulls it back out to the
        // recorded pose.
        _.transform.position = csGirl.go.transform.position + new Vector3(0, -5f, -2f);
        _.transform.LookAt(csGirl.go.transform.position + new Vector3(0, -1, 0));

        _.goLight.transform.position = csGirl.go.transform.position + new Vector3(0, -1, -2);
    }

    public static void ZoomToBlock(csBlock block, bool alsoRotate = false)
    {
        // The block must have at least five floors, because floor 4 is the anchor point.
        _.transform.position = block.goFloors[4].transform.position + new Vector3(0, -4f, -13f);
        if (alsoRotate)
        {
            _.transform.LookAt(block.goFloors[4].transform.position);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (csPanelManager.panelState == csPanelManager.PanelStates.Playing)
        {
            // On turn 0, the zoom is pinned to 0.5 and the camera eases at 1% per frame. On turn 1
            // it eases at about 20%. From turn 2 on, only the position follows and the rotation is
            // left as it is.
            if (csCurrentLevel._TurnCount < 1)
            {
                zoomLevel = .5f;
                Zoom_Inc(0);
                transform.position = Vector3.Lerp(transform.position, csGirl.go.transform.position + camOffset, .01f);
                transform.rotation = Quaternion.Lerp(transform.rotation, camRotation, .01f);
            }
            else if (csCurrentLevel._TurnCount < 2)
            {
                transform.position = Vector3.Lerp(transform.position, csGirl.go.transform.position + camOffset, .2f);
                transform.rotation = Quaternion.Lerp(transform.rotation, camRotation, .18f);
            }
            else
            {
                transform.position = Vector3.Lerp(transform.position, csGirl.go.transform.position + camOffset, .2f);
            }

            // The camera's z is kept at -4 or below, whatever the offset asks for.
            if (transform.position.z > -4)
            {
                Vector3 p = transform.position;
                p.z = -4;
                transform.position = p;
            }

            float scrollAmt = (Input.GetAxis("Mouse ScrollWheel"));
            if (scrollAmt != 0)
            {
                // Scrolling forward gives a positive amount, which lowers the zoom level and so
                // narrows the field of view.
                Zoom_Inc(-scrollAmt);
            }
        }

    }

    public void Zoom_Abs(float amt)
    {
        // Clamping to 0–1 keeps the field of view between 30 and 65.
        zoomLevel = Mathf.Clamp(amt, 0, 1);
        gameCam.fieldOfView = 30 + (zoomLevel * 35);

        Debug.Log("zoo " + gameCam.fieldOfView + " " + zoomLevel);
    }

    public void Zoom_Inc(float dir)
    {
        Debug.Log("Ms scrl " + dir);
        Zoom_Abs(zoomLevel + dir);
    }
    public void ShowBackdrop(bool show=true)
    {
        goBackdrop.SetActive(show);
    }
    public void ChangeLightColour(int temperature)
    {
        // The coroutine runs on csMain, so it depends on csMain staying active.
        csMain._.StartCoroutine(CoChangeLightColour(temperature));
    }

    public IEnumerator CoChangeLightColour(int temperature)
    {
        Light l = _.goLight.GetComponent<Light>();

        Color red = Color.red;
        Color white = Color.white;
        Color cyan = Color.cyan;
        Color colStart = l.color;
        // -1 gives cyan and 1 gives red; any other value gives white.
        Color colEnd = (temperature== -1) ? cyan : ((temperature == 1) ? red : white);
        float durationInv = (1 / 20f);

        // The step of 1/20 spreads the fade over about twenty frames.
        for (float i = 0; i < 1f; i += durationInv)
        {
            l.color = Color.Lerp(colStart, colEnd, i);
            yield return 0;
        }

        if(temperature == -1)
        {
            goSnowEffect.SetActive(true);
        }
        else
        {
            goSnowEffect.SetActive(false);
        }
    }
}
