using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Start relies on XMLmanager.instance already existing, which manager0 creates in Awake.
/// </summary>
public class btngroup : MonoBehaviour
{

    Button btngame1;
    Button btngame2;
    Button btngame3;
    void Awake()
    {

    }
    // Start is called before the first frame update
    void Start()
    {
        XMLmanager.instance.ShowXml(this.transform);
        #region 点击章节

        #endregion
    }

    // Update is called once per frame
    void Update()
    {

    }
}
