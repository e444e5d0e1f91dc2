/*
 * Maps the mine item's status string to 0–3 ticks and paints that many tick objects white.
 */
using System.Collections.Generic;
using UnityEngine;

public class csRender_Mine : MonoBehaviour
{
    public List<GameObject> ticks;
    public void Render(csBlock block)
    {
        int tickCount = 0;
        switch (block.item.status)
        {
            case "Ticking":
                tickCount = 1; break;
            case "Ticking2":
                tickCount = 2; break;
            case "Explode":
                tickCount = 3; break;
        }

        // Ticks beyond the count keep their current colour. The "Explode" status needs at least
        // three entries in the list.
        for (int t = 0; t < tickCount; t++)
        {
            ticks[t].GetComponent<MeshRenderer>().material.color = Color.white;

        }
    }
}
