/*
 * Keeps this transform at the offset from target that it had at Start, and stops moving once
 * target is gone.
 */
using UnityEngine;

public class follow : MonoBehaviour {

    public Transform target;
    private Vector3 offset;
	void Start ()
    {
        offset = target.position-transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        if (target != null)
        {
            transform.position =target.position - offset;
        }
    }
}
