/*
 * In Awake, instantiates the assigned XML prefab unless an XMLmanager instance already exists.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class manager0 : MonoBehaviour
{
    public GameObject XML;
    void Awake()
    {
        if (XMLmanager.instance == null)
        {
            Instantiate(XML);
        }
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
