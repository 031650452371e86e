/*
 * Judges a stroke-tracing attempt. Its children are writepoint markers in stroke order, and each
 * marker the pen leaves reports its sibling index to check. Leaving the last marker counts as a
 * win unless an earlier marker was neither touched nor left. In that case an error clip plays,
 * cmdup is called and scene 1 reloads after 4.5 seconds. A win plays a sound and adds one to the
 * score; after a second it whitens the paint canvas, resets every marker and calls cmdup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class writemanager : MonoBehaviour
{
    private bool win;
    public Updown ui1;
    private bool checkover;
    // Use this for initialization
    GameObject paint;
    void Start()
    {
        win = false;
        checkover = false;
        // Both lookups rely on fixed hierarchy paths. The canvas object found here is the drawing
        // surface that wait clears.
        ui1 = transform.parent.parent.parent.GetComponent<Updown>();
        paint = GameObject.Find("Canvas").transform.Find("game11/BG/letter/canva").gameObject;
    }
    //point-num序号传给点击manager
    public void check(int num)
    {
        if (!checkover)
        {
            Debug.Log("num" + num + "childcount" + transform.childCount);
            // num is the index of the marker just left; for example, with 5 markers, leaving index
            // 4 sets win.
            if (num == transform.childCount - 1)
            {
                win = true;
                checkover = true;
            }
            // Only markers up to num are checked, so markers ahead of the pen are not errors yet,
            // and a single skipped marker ends the attempt.
            for (int i = 0; i < transform.childCount; i++)
            {
                //抬起的笔画和下一笔之间的笔画被跳过
                if (!transform.GetChild(i).GetComponent<writepoint>().istouched
                    && !transform.GetChild(i).GetComponent<writepoint>().isExit
                    && i <= num)
                {
                    Debug.Log("笔画错误");
                    transform.parent.parent.parent.parent.
                        GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("audio/zxyx");
                    transform.parent.parent.parent.parent.
                    GetComponent<AudioSource>().Play();
                    StartCoroutine(load());
                    checkover = true;
                    win = false;
                    ui1.cmdup();
                    break;
                }

            }
            // A failure also sets checkover but clears win, so this branch runs only on a clean
            // finish.
            if (win && checkover)
            {
                Debug.Log("胜利");
                transform.parent.parent.parent.parent.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("audio/win");
                transform.parent.parent.parent.parent.GetComponent<AudioSource>().Play();
                XMLmanager.instance.changedz(1);
                StartCoroutine(wait());
            }
        }

    }
    IEnumerator load()
    {
        yield return new WaitForSeconds(4.5f);
        SceneManager.LoadScene(1);
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < paint.GetComponent<Image>().sprite.texture.width; i++)
        {
            for (int j = 0; j < paint.GetComponent<Image>().sprite.texture.height; j++)
            {
                // Color components above 1 are clamped to 1, so this is opaque white.
                paint.GetComponent<Image>().sprite.texture.SetPixel(i, j, new Color(255f, 255f, 255f, 147f));
            }
        }
        paint.GetComponent<Image>().sprite.texture.Apply();
        // Clearing both flags and every marker's state lets the next attempt be judged from
        // scratch.
        win = false;
        checkover = false;
        Recover();
        ui1.cmdup();
    }
    void Recover()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<writepoint>().istouched = false;
            transform.GetChild(i).GetComponent<writepoint>().isExit = false;
        }
    }
}
