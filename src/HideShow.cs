/*
 * Keeps this object across scene loads while fewer than two "hideshow"-tagged objects exist, and
 * hides the panel when exactly two are present.
 */
using UnityEngine;

public class HideShow : MonoBehaviour
{
    void Awake()

    {
        if (GameObject.FindGameObjectsWithTag("hideshow").Length < 2)
        {
            DontDestroyOnLoad(this.gameObject);
        }
    }
    public GameObject pannel;

    private void Start()
    {
        if (GameObject.FindGameObjectsWithTag("hideshow").Length == 2)
        {
            pannel.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
