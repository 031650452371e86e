/*
 * Keeps game progress in info.xml under persistentDataPath and shows it in the UI. Awake copies
 * the bundled file there on first run. ShowXml reads the dz star count and each mode's locked and
 * level fields, and the changeXML overloads write the star count, or a mode's level and the next
 * mode's lock, back to the file. createdz spawns star prefabs into the dzcreate container, which
 * OnLevelWasLoaded looks up again after each scene load, and GetCapture saves numbered
 * screenshots.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.IO;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class XMLmanager : MonoBehaviour
{
    public static XMLmanager instance;

    //int id id 0是最小选择界面 1 2 3 是三个小的xml的id 

    //change the dz number

    public string[] levelnumlist;
    private string filepath;
    //dz
    public int dznum;
    public GameObject dzcreate;
    public GameObject prefabdz;
    /// <summary>
    /// Container and prefab are looked up again because earlier references belonged to the unloaded
    /// scene. If dzcreate or the label is absent, the resulting exception is caught and only
    /// logged.
    /// </summary>
    private void OnLevelWasLoaded()
    {
        dzcreate = GameObject.Find("dzcreate");
        prefabdz = Resources.Load<GameObject>("prefabs/Image");
        try
        {
            dzcreate.transform.parent.GetChild(0).GetComponent<Text>().text = dznum.ToString();
            StartCoroutine(createdz(dznum));
        }
        catch
        {
            Debug.Log("dznull");
        }
    }
    void Awake()

    {
        instance = this;
        levelnumlist = new string[3];

        dzcreate = GameObject.Find("dzcreate");
        // This writable copy is created only when missing, so saved progress is kept across
        // launches.
        filepath = Application.persistentDataPath + "/info.xml";
        if (File.Exists(filepath) == false)
        {
            WWW www;
            // On Android the bundled file sits inside the jar, so it needs a jar:file URL. The
            // last branch covers every platform other than Windows and Android, not just iOS.
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                Debug.Log("windows");
                www = new WWW(Application.streamingAssetsPath + "/" + "info.xml");
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                Debug.Log("Android");
                www = new WWW("jar:file://" + Application.dataPath + "!/assets/" + "info.xml");
            }
            else
            {
                Debug.Log("IOS");
                www = new WWW("file://" + Application.dataPath + "/Raw/" + "info.xml");
            }
            // Waits inside Awake until the request completes, so the bytes are ready for the write
            // below.
            while (!www.isDone)
            {
                Debug.Log(Application.persistentDataPath);
            }
            File.WriteAllBytes(Application.persistentDataPath + "/info.xml", www.bytes);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(new MemoryStream(www.bytes));
            print(xmlDoc.InnerXml);
        }
        Debug.Log("Application.persistentDataPath:" + Application.persistentDataPath);
        DontDestroyOnLoad(this.gameObject);
    }
    /// <summary>
    /// Spawns up to num stars, capped at 47, one every 0.02 s, and stops once the container holds
    /// num children (or 60). With num 5 and 3 stars present, it adds two.
    /// </summary>
    IEnumerator createdz(int num)//生成星星
    {
        //最大不多于47个
        if (num > 47)
            num = 47;
        for (int i = 0; i < num; i++)
        {
            Instantiate(prefabdz, dzcreate.transform);
            if (dzcreate.transform.childCount >= num || (dzcreate.transform.childCount >= 60))
                break;
            yield return new WaitForSeconds(0.02f);
        }
    }
    /// <summary>
    /// Within each non-dz node, locked must come before level, because i advances only on level.
    /// levelnumlist has three slots, so at most three level fields fit.
    /// </summary>
    public void ShowXml(Transform Group)
    {
        if (File.Exists(filepath))
        {
            int i = 0;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filepath);
            XmlNodeList infoNodes = xmlDoc.SelectSingleNode("info").ChildNodes;
            foreach (XmlElement node in infoNodes)
            {
                if (node.Name == "dz")
                {
                    dznum = int.Parse(node.InnerText);
                    StartCoroutine(createdz(dznum));
                }
                else
                {
                    foreach (XmlElement field in node.ChildNodes)
                    {
                        if (field.Name == "locked")
                        {
                            Debug.Log("locked:" + field.InnerText);
                            // Only the exact text 1 disables the button; any other value leaves it
                            // as the scene set it.
                            if (field.InnerText == "1")
                            {
                                Group.GetChild(i).GetComponent<Button>().interactable = false;
                            }
                        }
                        if (field.Name == "level")
                        {
                            levelnumlist[i] = field.InnerText;
                            i++;
                        }
                    }
                }

            }
        }

    }
    #region changedz
    /// <summary>
    /// num may be negative. A star is added only on a gain that leaves the count at 46 or below: 45
    /// to 46 adds one, 46 to 47 adds none. A gain of 2 still adds only one star.
    /// </summary>
    public void changedz(int num)
    {
        //change_dz
        dznum += num;
        dzcreate.transform.parent.GetChild(0).GetComponent<Text>().text = dznum.ToString();
        if (dznum <= 46 && num > 0)
        {
            StartCoroutine(createdz(1));
        }
    }

    /// <summary>
    /// When add is true, the in-memory dznum is written to the dz node; otherwise both the node and
    /// dznum become 0. Nothing is written if info.xml is missing.
    /// </summary>
    public void changeXML(bool add)
    {
        if (File.Exists(filepath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filepath);
            XmlNodeList infoNodes = xmlDoc.SelectSingleNode("info").ChildNodes;
            foreach (XmlElement node in infoNodes)
            {
                if (node.Name == "dz")
                {
                    if (add)
                    {
                        node.InnerText = dznum.ToString();
                    }
                    else
                    {
                        node.InnerText = "0";
                        dznum = 0;
                    }
                }

            }
            xmlDoc.Save(filepath);
            Debug.Log("改写XML完成");
        }
    }
    #endregion

    /// <summary>
    /// GetCapture increments this before saving, so the first file is screencapture1.png.
    /// </summary>
    public int shotid=0;
    #region change
    /// <summary>
    /// Ids are compared as text against mode and mode+1. For mode -1, the levelnumlist store throws
    /// and is swallowed; with locked 0, the node with id 0 is unlocked.
    /// </summary>
    public void changeXML(int mode, int level, int locked)
    {
        try
        {
            levelnumlist[mode] = level.ToString();
        }
        catch
        {
            //读取错误或超出范围
        }
        Debug.Log("change:level" + level);
        if (File.Exists(filepath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filepath);
            XmlNodeList infoNodes = xmlDoc.SelectSingleNode("info").ChildNodes;
            foreach (XmlElement node in infoNodes)
            {
                if (node.Name == "mode")
                {
                    if (node.GetAttribute("id") == mode.ToString())
                    {
                        foreach (XmlElement field in node.ChildNodes)
                        {
                            {
                                if (field.Name == "level")
                                {
                                    Debug.Log("name = level");
                                    field.InnerText = levelnumlist[mode];
                                    Debug.Log("x1.innertext=" + field.InnerText);
                                    Debug.Log("levelnumlist" + levelnumlist[mode]);
                                }
                            }
                        }
                    }
                    if (node.GetAttribute("id") == (mode + 1).ToString() && locked == 0)
                    {
                        foreach (XmlElement field in node.ChildNodes)
                        {
                            if (field.Name == "locked")
                            {
                                // locked is 0 on this path, so this writes 0 and unlocks the next
                                // mode.
                                field.InnerText = locked.ToString();
                            }
                        }
                    }
                }
            }
            xmlDoc.Save(filepath);
        }
    }
    #endregion
    //截屏
    public IEnumerator GetCapture()
    {
        shotid++;
        // ReadPixels needs the finished frame, hence the wait for end of frame.
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0, true);
        // PNG bytes are taken before compression and Destroy, so they hold the raw capture.
        byte[] imagebytes = tex.EncodeToPNG();
        tex.Compress(false);
        Destroy(tex);
        Debug.Log("Application.dataPath=" + Application.dataPath);
        File.WriteAllBytes(Application.persistentDataPath + @"/" + "screencapture" + shotid + ".png", imagebytes);
        while (!File.Exists(Application.persistentDataPath + @"/" + "screencapture" + shotid + ".png"))
        {
            yield return new WaitForSeconds(0.02f);
        }
    }
}
