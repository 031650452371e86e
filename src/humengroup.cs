/*
 * Slides a row of three child items one slot left or right like a carousel. The entering item is
 * labeled from manager3's database at its current index. change starts a move only when no other
 * move is running. Each move lerps two children 8% of the remaining distance per frame until they
 * are within 1 unit on x, then snaps all three to the slots. It also reorders siblings so that
 * children 0, 1 and 2 again mean left, middle and right.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
public class humengroup : MonoBehaviour
{
    public Vector3 pos1;
    public Vector3 pos2;
    public Vector3 pos0;
    public bool canmove;
    // Use this for initialization
    void Start()
    {

        pos0 = transform.GetChild(0).position;
        pos1 = transform.GetChild(1).position;
        pos2 = transform.GetChild(2).position;
        canmove = true;
    }
    public void change(bool left)
    {
        if (canmove)
        {
            canmove = false;
            StartCoroutine(iechange(left));
        }
    }
    IEnumerator iechange(bool left)
    {
        // Slot positions are re-read at every move from where the children currently stand.
        pos0 = transform.GetChild(0).position;
        pos1 = transform.GetChild(1).position;
        pos2 = transform.GetChild(2).position;

        if (left)
        {
            transform.GetChild(2).GetChild(0).GetComponent<Text>().text = manager3.instance.database[manager3.instance.index];
            if (transform.GetChild(2).GetChild(0).GetComponent<Text>().text.Contains("v"))
            {
                StringBuilder sb = new StringBuilder(transform.GetChild(2).GetChild(0).GetComponent<Text>().text);
                sb.Replace('v', 'ü');
                transform.GetChild(2).GetChild(0).GetComponent<Text>().text = sb.ToString();
                Debug.Log("test:" + sb);
            }
            // Left move: the middle item slides to the left slot and the right item slides to the
            // middle.
            while (Mathf.Abs(transform.GetChild(1).position.x - pos0.x) > 1f)
            {

                transform.GetChild(1).position = Vector3.Lerp(transform.GetChild(1).position, pos0, 0.08f);
                transform.GetChild(2).position = Vector3.Lerp(transform.GetChild(2).position, pos1, 0.08f);
                yield return 0;
            }
            transform.GetChild(1).position = pos0;
            transform.GetChild(2).position = pos1;

            // The old left item jumps to the right slot and becomes the last sibling, so index
            // order matches slot order for the next move.
            transform.GetChild(0).position = pos2;
            transform.GetChild(0).SetSiblingIndex(2);
        }
        else
        {
            transform.GetChild(0).GetChild(0).GetComponent<Text>().text = manager3.instance.database[manager3.instance.index].Replace('v', 'ü');
            // Right move: the middle item slides to the right slot and the left item slides to the
            // middle. The old right item then jumps to the left slot and becomes sibling 0.
            while (Mathf.Abs(transform.GetChild(1).position.x - pos2.x) > 1f)
            {
                transform.GetChild(1).position = Vector3.Lerp(transform.GetChild(1).position, pos2, 0.08f);
                transform.GetChild(0).position = Vector3.Lerp(transform.GetChild(0).position, pos1, 0.08f);
                yield return 0;
            }
            transform.GetChild(1).position = pos2;
            transform.GetChild(0).position = pos1;
            transform.GetChild(2).position = pos0;
            transform.GetChild(2).SetSiblingIndex(0);

        }
        // canmove is cleared only after the snap, so change calls made during the slide are
        // dropped.
        canmove = true;
    }


    // Update is called once per frame
    void Update()
    {

    }
}
