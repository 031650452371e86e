using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

/// <summary>
/// Drives the listening game: steps a wrapping index over database clips, plays them and counts
/// distinct ones heard.
/// </summary>
public class manager3 : MonoBehaviour
{
    public static manager3 instance;

    //before
    public Button beforbtn;

    //next

    public Button nextbtn;

    //play btn

    public Button playbtn;

    //the database of the name of the clips;

    public List<string> database;

    //the key words of the readed works;

    public List<string> readed;

    //the audio source that plays the clips;

    public AudioSource myaudio;

    //now index of the audio clips

    public int index;

    //the manager of the humen group

    public humengroup myhumengroup;

    //the count text of the read subjects

    public Text counttxt;

    //vic

    public GameObject vic1;

    private void Awake()
    {
        instance = this;
        index = 0;
    }
    // Start is called before the first frame update

    void Start()
    {
        beforbtn.onClick.AddListener(befor);
        nextbtn.onClick.AddListener(after);
        playbtn.onClick.AddListener(play);
        // Assumes database holds at least one entry; clips load by name from Resources under
        // audio/game3.
        myaudio.clip = Resources.Load<AudioClip>("audio/game3/" + database[index]);
    }

    void befor()
    {
        if (myhumengroup.canmove)
        {
            change(false);
        }
    }

    void after()
    {
        if (myhumengroup.canmove)
        {
            change(true);
        }
    }

    void play()
    {
        myaudio.Play();
        // Counting distinct names means replaying a clip never raises the count, so duplicate
        // names in database would make 47 unreachable.
        if (!readed.Contains(database[index]))
        {
            readed.Add(database[index]);
        }
        counttxt.text = readed.Count + "/47";
        // Fires on each play while the count stays at 47, so replays after winning restart the
        // coroutine and rewrite the XML again.
        if (readed.Count == 47)
        {
            StartCoroutine(victor());
            Debug.Log("cnbb");
            // Stores level 1 for mode 0 and, with locked 0, clears the locked flag of mode 1.
            XMLmanager.instance.changeXML(-1, 1, 0);
            Debug.Log(XMLmanager.instance.levelnumlist[0]);
        }
    }

    /// <summary>
    /// The two second wait lets the last clip play before the win panel appears.
    /// </summary>
    IEnumerator victor()
    {
        //执行胜利
        yield return new WaitForSeconds(2);
        vic1.SetActive(true);
        Debug.Log("vic");
    }
    /// <summary>
    /// Indices wrap within 0..46, for example 46 forward becomes 0 and 0 back becomes 46, so
    /// database needs 47 entries.
    /// </summary>
    void change(bool left)
    {
        if (myhumengroup.canmove)
        {
            if (left)
            {
                index++;
                if (index > 46)
                {
                    index = 0;
                }
            }
            else
            {
                index--;
                if (index < 0)
                {
                    index = 46;
                }
            }
            myaudio.clip = Resources.Load<AudioClip>("audio/game3/" + database[index]);
            myhumengroup.change(left);
        }

    }
    // Update is called once per frame
    void Update()
    {
    }
}
