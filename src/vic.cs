/*
 * Victory panel: enabling it plays the over clip on the parent's AudioSource, and its second and
 * third children are buttons that load scene 1 and scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class vic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.GetChild(1).GetComponent<Button>().onClick.AddListener(loadscene1);
        transform.GetChild(2).GetComponent<Button>().onClick.AddListener(loadscene0);
    }

    private void OnEnable()
    {
        // Runs on every activation, so the clip is reloaded and restarted each time.
        transform.parent.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("audio/game3tips/over");
        transform.parent.GetComponent<AudioSource>().Play();
    }
    public void loadscene0()
    {
        SceneManager.LoadScene(0);
    }
    void loadscene1()
    {
        SceneManager.LoadScene(1);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
