/*
 * Result-panel buttons that load scenes by build index: restart loads scene 2 and return loads
 * scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class over2 : MonoBehaviour
{
    public Button sharebtn;
    public Button restartbtn;

    public Button returnbtn;

    // Use this for initialization
    void Start()
    {
        restartbtn.onClick.AddListener(onclick1);
        returnbtn.onClick.AddListener(onclick0);
    }
    /// <summary>
    /// Public, so other scripts or inspector events can call it directly as well.
    /// </summary>
    public void onclick0()
    {
        SceneManager.LoadScene(0);
    }
    void onclick1()
    {
        SceneManager.LoadScene(2);
    }
    void onclick2()
    {
        SceneManager.LoadScene(3);
    }



    // Update is called once per frame
    void Update()
    {

    }
}
