/*
 * Slides this object toward uppoint or downpoint, easing it a step each frame in a coroutine.
 * mybool works as a lock, so a move request is ignored until the current one finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Updown : MonoBehaviour
{
    // up down choose

    public Transform uppoint;
    public Transform downpoint;

    //lock
    public bool mybool;
    // Start is called before the first frame update
    void Start()
    {
        mybool = true;
    }

    public void cmdup()
    {
        if (mybool)
        {
            mybool = false;
            StartCoroutine(up());
        }
    }
    public void cmddown()
    {
        if (mybool)
        {
            mybool = false;
            StartCoroutine(down());
        }
    }
    //自动向上移动
    IEnumerator up()
    {
        // Runs until the y gap is within 1 unit. Each frame Lerp covers 7% of the remaining
        // distance, so a 100-unit gap becomes 93 after one frame.
        while (Mathf.Abs(transform.position.y - uppoint.position.y) > 1)
        {
            transform.position = Vector3.Lerp(transform.position, uppoint.position, 0.07f);
            yield return 0;
        }
        mybool = true;
        yield return 0;
    }
    IEnumerator down()
    {
        while (Mathf.Abs(transform.position.y - downpoint.position.y) > 1)
        {
            // Moving down eases faster, at 15% per frame.
            transform.position = Vector3.Lerp(transform.position, downpoint.position, 0.15f);
            yield return 0;
        }
        mybool = true;
        yield return 0;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
