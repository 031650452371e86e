using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Fades the AudioSource volume up from its starting value to 1.
/// </summary>
public class volfix : MonoBehaviour
{
    AudioSource my;
    // Start is called before the first frame update
    void Start()
    {
        my = GetComponent<AudioSource>();
        StartCoroutine(Fix());
    }

    IEnumerator Fix()
    {
        while(my.volume<1)
        {
        // At 0.008 per 0.2 seconds, rising from 0 to 1 takes about 25 seconds.
        my.volume+=0.008f;
        yield return new WaitForSeconds(0.2f);
        }
        yield return 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
