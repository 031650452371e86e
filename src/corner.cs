/*
 * Trigger zone on a track turn. On entry it saves a checkpoint on the ball: position, music sample
 * position, heading next and the current jump flag. On exit it hands the ball this corner's
 * rotationy and canjump. While the ball is inside, Space or the first touch fires the child's
 * getin animation.
 */
using UnityEngine;

public class corner : MonoBehaviour {

    public float rotationy;
	public string letter;
	public bool canjump;
    public AudioSource mainAudio;
    ballctrl player;
    public float next;
    int timeCount;
    bool touchingScreen;
    void Start () {
        mainAudio = GameObject.Find("Camera").GetComponent<AudioSource>();
        timeCount = 1;
        touchingScreen = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    void OnTriggerEnter(Collider c)
    {
        player = c.GetComponent<ballctrl>();
        player.lastpoint = transform.position;
        player.audiotime = mainAudio.timeSamples;

        player.lastrotationy = next;
        player.lastcanjump = player.canjump;
        
    }
    void OnTriggerExit(Collider c)
    {
		player.rotationy=rotationy;
		player.canjump=canjump;
        // The saved music position becomes the midpoint of the entry and exit samples; for
        // example, 1000 and 3000 give 2000.
        player.audiotime = (mainAudio.timeSamples + player.audiotime) / 2;
    }
    void OnTriggerStay(Collider c)
    {
        if(Input.GetKeyDown(KeyCode.Space)||(Input.touchCount>0&&touchingScreen))
        {
            Debug.Log("424242424242");
            transform.GetChild(0).GetComponent<Animator>().SetTrigger("getin");
            touchingScreen = false;

        }
    }
}
