/*
 * Sets up one answer button in a pick-the-right-item round. It gets a random sprite variant from 1
 * to 6 and a label from manager1's database: the current level's entry when trues is set,
 * otherwise a random different entry, with any 'v' shown as 'ü'. Only the first click counts. A
 * correct pick plays sounds, adds one through XMLmanager.changedz, fades the button out and then
 * calls ui2.cmdup. A wrong pick subtracts one and calls cmdup at once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class apple : MonoBehaviour
{
    public bool trues;
    public Updown ui2;
    private bool checkover;
    private int colorindex;
    // Use this for initialization
    void Start()
    {
        checkover = false;
        colorindex = Random.Range(1, 7);

        GetComponent<Button>().onClick.AddListener(onclick);
        GetComponent<Image>().sprite = Resources.Load<Sprite>("Game2/" + colorindex);


        if (trues)
        {
            transform.GetChild(0).GetComponent<Text>().text = manager1.instance.database[manager1.instance.mylevelnum];
        }
        else
        {
            // Redraws from indices 0 to 46 until the label differs from the correct entry, so a
            // decoy button never shows the right answer.
            do
            {
                transform.GetChild(0).GetComponent<Text>().text = manager1.instance.database[Random.Range(0, 47)];
            } while (transform.GetChild(0).GetComponent<Text>().text == manager1.instance.database[manager1.instance.mylevelnum]);
        }

        if (transform.GetChild(0).GetComponent<Text>().text.Contains("v"))
        {
            StringBuilder sb = new StringBuilder(transform.GetChild(0).GetComponent<Text>().text);
            sb.Replace('v', 'ü');
            transform.GetChild(0).GetComponent<Text>().text = sb.ToString();
            Debug.Log("test:" + sb);
        }
    }
    void onclick()
    {

        // checkover latches on the first click, so later clicks on this button do nothing.
        if (!checkover)
        {
            if (trues)
            {

                Debug.Log("winwinwin");
                checkover = true;
                Camera.main.gameObject.GetComponent<AudioSource>().Play();
                transform.parent.parent.parent.GetComponent<AudioSource>().Play();
                XMLmanager.instance.changedz(1);
                StartCoroutine(wait());
            }
            else
            {

                Debug.Log("no thanks");
                checkover = true;
                ui2.cmdup();
                XMLmanager.instance.changedz(-1);
            }
        }

    }
    IEnumerator wait()
    {

        // Swaps to the 'b' sprite of the same color index, then fades the image and label alpha
        // from 1 toward 0 over 60 frames; for example, frame 30 has alpha 0.5.
        GetComponent<Image>().sprite = Resources.Load<Sprite>("Game2/b" + colorindex);
        for (float i = 0; i < 60; i++)
        {
            GetComponent<Image>().color = new Color(1f, 1f, 1f, 1 - i / 60);
            transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 0f, 0f, 1 - i / 60);

            yield return 0;
        }
        yield return new WaitForSeconds(1f);
        ui2.cmdup();
    }
}
