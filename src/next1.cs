/*
 * Next-level button. It saves progress through XMLmanager, then either stores the following level
 * number and reloads scene 1, or, at level 47, shows the over panel and resets the stored level to
 * 1. checkover reveals this button only on its second and later calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class next1 : MonoBehaviour
{
    public GameObject over;
    public int check;
    // Use this for initialization
    void Start()
    {
        check = 0;
        GetComponent<Button>().onClick.AddListener(onclick);
    }

    void onclick()
    {
        //进行数据存储
        XMLmanager.instance.changeXML(true);

        // Levels below 47 advance by one; for example, a stored 5 becomes 6 before the reload.
        if (int.Parse(XMLmanager.instance.levelnumlist[0]) < 47)
        {
            XMLmanager.instance.changeXML(0, int.Parse(XMLmanager.instance.levelnumlist[0]) + 1, 2);
            Debug.Log(XMLmanager.instance.levelnumlist[0]);

            UImanager.instance.loadscene(1);
        }
        else
        {
            over.SetActive(true);
            XMLmanager.instance.changeXML(0, 1, 0);
        }
    }
    public void checkover()
    {
        check++;
        if (check > 1)
        {
            gameObject.SetActive(true);
        }
    }
    void Update()
    {

    }

    public void LoadScene()
    {
        UImanager.instance.loadscene(1);
    }

}
