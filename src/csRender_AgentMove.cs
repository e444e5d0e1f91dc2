using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class csRender_AgentMove : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Slides from the start position back to the current one over ten frames, yielding once per
    /// frame.
    /// </summary>
    public IEnumerator CoMoveSlide(Vector3 from)
    {
        // A tenth of the offset from the current position back to the start position.
        Vector3 speed = (from - gameObject.transform.position);
        speed.Scale(new Vector3(.1f, .1f, .1f));

        for (int i = 0; i < 10; i++)
        {
            gameObject.transform.position = from - speed * (i + 1);
            Debug.Log("eee " + gameObject.transform.position);
            yield return 0;
        }
    }
}
