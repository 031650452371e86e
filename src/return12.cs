using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Button handler that returns to the first scene in build order.
/// </summary>
public class return12 : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(return1);
    }
    void return1()
    {
        // Build index 0 is the first scene in the build settings.
        SceneManager.LoadScene(0);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
