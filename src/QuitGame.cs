using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Quits when Escape is held, which is the Android back button.
/// </summary>
public class QuitGame : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The check is limited to Android, so Escape does nothing on other platforms.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
    }
}
