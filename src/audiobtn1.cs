using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Button that plays the assigned clip; the last instance to wake becomes the static instance.
/// </summary>
public class audiobtn1 : MonoBehaviour
{
    public static audiobtn1 instance;

    public AudioSource myaudio;
    public Button mybtn;
    private void Awake()
    {
        instance = this;

        mybtn = gameObject.GetComponent<Button>();
    }
    // Use this for initialization
    void Start()
    {
        mybtn.onClick.AddListener(play);
    }
    private void play()
    {
        myaudio.Play();

    }

    // Update is called once per frame
    void Update()
    {

    }
}
