using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Share button: each click saves a screen capture in persistentDataPath.
/// </summary>
public class sharebtn : MonoBehaviour
{
    // Start is called before the first frame update
    Button my;
    void Start()
    {
        my = GetComponent<Button>();
        my.onClick.AddListener(share);
    }
    void share()
    {
        StartCoroutine(XMLmanager.instance.GetCapture());
    }

    // Update is called once per frame
    void Update()
    {

    }
    #region 分享
    #endregion
}
