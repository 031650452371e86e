/*
 * Loads a scene by its build index through a public method that UI events can call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MySceneManager:MonoBehaviour
{
    public void loadscene(int index)
    {
        SceneManager.LoadScene(index);
    }
}
