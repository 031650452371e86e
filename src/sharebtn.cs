using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The button listener is attached, but share has no body, so clicking does nothing.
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
    }

    // Update is called once per frame
    void Update()
    {

    }
    #region 分享
    #endregion
}
