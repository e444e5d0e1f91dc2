/*
 * Maps the bomb item's status string to 0–3 ticks and paints that many tick objects white.
 */
using System.Collections.Generic;
using UnityEngine;

public class csRender_Bomb : MonoBehaviour
{
    public List<GameObject> ticks;
    public void Render(csBlock block)
    {
        int tickCount = 0;
        switch (block.item.status)
        {
            case "Tick1": tickCount = 1; break;
            case "Tick2": tickCount = 2; break;
            case "Tick3":
            case "PreExplode":
                tickCount = 3; break;
        }

        // Ticks beyond the count keep their current colour, and the list needs at least three
        // entries.
        for (int t = 0; t < tickCount; t++)
        {
            ticks[t].GetComponent<MeshRenderer>().material.color = Color.white;

        }
    }
}
