using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Chases target every frame via NavMeshAgent, pausing while any collider is inside its trigger.
/// </summary>
public class test : MonoBehaviour
{
    public Transform target;
    int inside;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<NavMeshAgent>().destination = target.position;
    }

    private void OnTriggerEnter(Collider c)
    {
        // Any collider stops the agent; it resumes once the last one has left.
        inside++;
        GetComponent<NavMeshAgent>().isStopped = true;
    }

    private void OnTriggerExit(Collider c)
    {
        GetComponent<NavMeshAgent>().isStopped = --inside > 0;
    }
}
