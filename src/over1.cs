/*
 * End-of-game panel. When enabled, it shows the score from XMLmanager.dznum and sets the win or
 * lose clip on the parent's AudioSource. For scores of 50 or more it also picks a tiered pair of
 * side images, then it plays the clip. Its buttons either move on to scene 2 or reset progress to
 * level 1 and reload scene 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class over1 : MonoBehaviour
{
    public Button nextbtn;
    public Button sharebtn;
    public Button restartbtn;
    public Text dzcount;
    public Image left;
    public Image right;
    public int dznum;
    // Use this for initialization
    void Start()
    {
        nextbtn.onClick.AddListener(next);
        restartbtn.onClick.AddListener(reset);
    }
    private void OnEnable()
    {
        Debug.Log(XMLmanager.instance.dznum);

        dznum = XMLmanager.instance.dznum;
        dzcount.text = dznum.ToString();
        // The win clip is set first and replaced only below 50, so every score has a clip before
        // Play.
        transform.parent.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>
            ("audio/game1/win");
        // Tiers: below 50 plays the lose clip and leaves the images unchanged. Scores of 50-59,
        // 60-69, 70-79 and 80 upward load image pairs 1 to 4; for example, 65 gets pair 2.
        if (dznum < 50)
        {
            Debug.Log("失败");

            transform.parent.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>
                ("audio/game1/lose");
        }
        else if (dznum < 60)
        {
            Debug.Log("1cm");
            left.sprite = Resources.Load<Sprite>("结束界面/左1");
            right.sprite = Resources.Load<Sprite>("结束界面/右1");
        }
        else if (dznum < 70)
        {
            left.sprite = Resources.Load<Sprite>("结束界面/左2");
            right.sprite = Resources.Load<Sprite>("结束界面/右2");
        }
        else if (dznum < 80)
        {
            left.sprite = Resources.Load<Sprite>("结束界面/左3");
            right.sprite = Resources.Load<Sprite>("结束界面/右3");
        }
        else
        {
            left.sprite = Resources.Load<Sprite>("结束界面/左4");
            right.sprite = Resources.Load<Sprite>("结束界面/右4");
        }
        left.SetNativeSize();
        right.SetNativeSize();

        transform.parent.GetComponent<AudioSource>().Play();
    }
    void next()
    {
        XMLmanager.instance.changeXML(0, int.Parse(XMLmanager.instance.levelnumlist[0]), 0);
        UImanager.instance.loadscene(2);
    }
    void reset()
    {
        // Resets the cached level entry directly as well as through changeXML before reloading.
        XMLmanager.instance.levelnumlist[0] = "0";
        XMLmanager.instance.changeXML(0, 1, 1);
        XMLmanager.instance.changeXML(false);
        UImanager.instance.loadscene(1);
    }
    void Update()
    {

    }
}
