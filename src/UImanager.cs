/*
 * Awake publishes this object as the static instance, sets downpoint and keeps it across scene
 * loads; loadscene switches scenes by build index and setgameobjact toggles an object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class UImanager : MonoBehaviour
{
    public static UImanager instance;
    public Vector3 downpoint;
    public Vector3 uppoint;
    void Awake()
    {
        instance = this;
        
        downpoint = new Vector3(800, 600, 0);
        DontDestroyOnLoad(this.gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    public void loadscene(int index)
    {
        SceneManager.LoadScene(index);
    }
    public static void setgameobjact(GameObject item, bool set)
    {
        item.SetActive(set);
    }


}
