/*
 * Sets up a level scene from one database entry chosen by the saved level number. It loads the
 * letter, picture, character, stroke and writing sprites, a tracing prefab and an audio clip whose
 * resource names are that entry, then shuffles the answer buttons. It also serves as the shared
 * instance that other scripts read for database and mylevelnum, and it forwards score changes to
 * XMLmanager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class manager1 : MonoBehaviour
{

    public Transform startgroup;
    public Transform game1group;
    public Transform game2group;
    public Transform game2lettergroup;
    public static manager1 instance;
    public AudioSource myaudio;
    public AudioClip first;
    public AudioClip getdz;
    public int mylevelnum;
    [SerializeField]
    public List<string> database;

    public Transform paintbg;
    private void Awake()
    {

        instance = this;

        //stary at 0  level at 1
        if (int.Parse(XMLmanager.instance.levelnumlist[0]) > 47)
        {
            XMLmanager.instance.levelnumlist[0] = "47";
        }

        mylevelnum = int.Parse(XMLmanager.instance.levelnumlist[0]) - 1;
        paintbg = game1group.GetChild(0).GetChild(0).GetChild(0);
    }

    // Use this for initialization
    void Start()
    {
        startgroup.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("letter/" + database[mylevelnum]);
        startgroup.GetChild(1).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("图片/" + database[mylevelnum]);
        startgroup.GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>("汉字/" + database[mylevelnum]);

        game1group.GetChild(0).GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>("笔画/" + database[mylevelnum]);

        // The prefab named by the entry goes under the writing area. SetParent with false keeps
        // its local layout instead of its world position.
        GameObject paintCan = Instantiate(Resources.Load<GameObject>("prefabs/" + database[mylevelnum]));
        paintCan.transform.SetParent(game1group.GetChild(0).GetChild(1), false);




        game1group.GetChild(0).GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("write/" + database[mylevelnum]);
        game1group.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("letter/" + database[mylevelnum]);

        Debug.Log("database[mylevelnum].Length:" + database[mylevelnum].Length);
        myaudio.clip = Resources.Load<AudioClip>("audio/game12/" + database[mylevelnum]);

        randomtrans();
    }
    void randomtrans()
    {
        // Twenty random swaps of child 0's position with one of children 0 to 5 shuffle the six
        // buttons' places. Drawing 0 swaps child 0 with itself and leaves the layout unchanged.
        for (int i = 0; i < 20; i++)
        {
            Vector3 temp = game2lettergroup.GetChild(0).position;
            int num = Random.Range(0, 6);
            game2lettergroup.GetChild(0).position = game2lettergroup.GetChild(num).position;
            game2lettergroup.GetChild(num).position = temp;
        }
    }
    IEnumerator changeaudio()
    {
        yield return new WaitForSeconds(2f);
        GetComponent<AudioSource>().clip = getdz;
    }
    /// <summary>
    /// Forwards a score change to XMLmanager so that UI events can reach it through this object.
    /// </summary>
    public void adddz(int num)
    {
        XMLmanager.instance.changedz(num);
    }
    void Update()
    {

    }
}
