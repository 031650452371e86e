/*
 * Scrolls this transform and BG2 left by 15 units each physics step, and snaps both back to their
 * start positions once BG2 comes within 15 units of this transform's starting x.
 */
using UnityEngine;

public class BG1 : MonoBehaviour {

    public Vector3 begain1;
    public Vector3 begain2;
    public Transform BG2;
	void Start () {
        begain1 = transform.position;
        begain2 = BG2.position;
	}
	
    void FixedUpdate()
    {
        transform.Translate(Vector3.left * 15f);
        BG2.Translate(Vector3.left * 15f);
        if (Mathf.Abs(BG2.position.x - begain1.x)<15f)
        {
            transform.position = begain1;
            BG2.position = begain2;
        }
    }
}
