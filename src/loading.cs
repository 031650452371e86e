/*
 * Advances a child slider by 0.008 per frame and hides this object at the slider's maximum; a
 * maximum of 1 takes 125 frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class loading : MonoBehaviour
{
    private Slider myslider;
    public float max;

    private void Awake()
    {
        myslider = transform.GetChild(0).GetComponent<Slider>();
        max = myslider.maxValue;
    }

    private void Update()
    {
        myslider.value += 0.008f;
        if (myslider.value >= max)
        {
            gameObject.SetActive(false);
        }
    }
}
