/*
 * Moves a rigidbody ball forward by a fixed step each physics tick. Space either makes it jump
 * (when canjump is set) or snaps its heading to rotationy. The corner triggers fill in rotationy,
 * canjump and the checkpoint fields. Falling below y 898 restores the last checkpoint's position,
 * heading, jump flag and music sample position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ballctrl : MonoBehaviour {

    private Rigidbody myrigid;
    public float rotationy;
    public bool canjump;
    //返回点
    public int audiotime;

    public Vector3 lastpoint;
    public bool lastcanjump;
    public float lastrotationy;
    public AudioSource mainAudio;


    void Start () {
        mainAudio = GameObject.Find("Camera").GetComponent<AudioSource>();
        myrigid = this.gameObject.GetComponent<Rigidbody>();
        rotationy = 0f;
		canjump=false;

    }
	
    /// <summary>
    /// Waits one frame, then adds an upward velocity change of 8 and clears canjump. It runs after
    /// a checkpoint reset that restored a jumpable state.
    /// </summary>
    IEnumerator jump()
    {
        yield return 0;
        Debug.Log("jump!");
        myrigid.AddForce(Vector3.up*8, ForceMode.VelocityChange);
        canjump=false;
    }
	// Update is called once per frame
	void Update ()
    {
        Debug.Log("UPDATE");
        if(Input.GetKeyDown(KeyCode.Space))
        {
            if(canjump)
            {
                myrigid.AddForce(Vector3.up * 8, ForceMode.VelocityChange);
                canjump = false;
            }
            else
            {

                transform.eulerAngles = new Vector3(0, rotationy, 0);
            }
           
        }
    }
    void FixedUpdate()
    {
        transform.Translate(Vector3.forward * 0.061f, Space.Self);
        Debug.Log(transform.rotation);
        // The respawn height is an absolute world y, so the track must sit above 898.
        if (transform.position.y < 898)
        {
            transform.position = lastpoint;
            mainAudio.timeSamples = audiotime;
            transform.eulerAngles = new Vector3(0, lastrotationy, 0);
            canjump = lastcanjump;
            if(canjump)
            {
                StartCoroutine(jump());
            }
        }
    }
    /// <summary>
    /// Performs the same jump-or-turn action as the Space key in Update, for callers other than the
    /// keyboard.
    /// </summary>
    public void turn()
    {
        if (canjump)
        {
            myrigid.AddForce(Vector3.up * 8, ForceMode.VelocityChange);
            canjump = false;
        }
        else
        {

            transform.eulerAngles = new Vector3(0, rotationy, 0);
        }
    }
}
