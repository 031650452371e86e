using UnityEngine;

/// <summary>
/// Finishing trigger: shows the end screen, stores progress and destroys whatever entered.
/// </summary>
public class overtrigger : MonoBehaviour {
    public GameObject over;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider c)
    {
        over.SetActive(true);
        XMLmanager.instance.changeXML(1,1, 0);
        Destroy(c.gameObject);
    }
}
