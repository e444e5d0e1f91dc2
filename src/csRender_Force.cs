/*
 * Animates a force arrow by cycling three loaded textures on the child "Quad", switching to the
 * next one every fourth frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class csRender_Force : MonoBehaviour
{
    List<Texture> textures;
    GameObject goSurface;

    int frame;
    int texNum;
    void Start()
    {
        string dir = "Images/Blocks/ForceArrows/forceArrow";
        textures = new List<Texture>() { Resources.Load<Texture> (dir + "1"), Resources.Load<Texture>(dir + "2"), Resources.Load<Texture>(dir + "3") };
        goSurface=transform.Find("Quad").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        frame++;
        // The frame counter goes 1, 2, 3, 4 and then resets to 0, so each texture shows for four
        // frames and a full cycle takes twelve.
        if(frame > 3)
        {
            frame = 0;
            texNum++;

            // The index wraps back to 0 after the last of the three textures.
            if(texNum >= textures.Count)
            {
                texNum = 0;
            }
            goSurface.GetComponent<Renderer>().material.SetTexture("_MainTex", textures[texNum]);
        }
    }
}
