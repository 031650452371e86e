using UnityEngine;

/// <summary>
/// Caches its LineRenderer; planlist is unused here.
/// </summary>
public class line : MonoBehaviour
{

    public Transform planlist;
    private LineRenderer _lineRenderer;
    void Start()
    {
        _lineRenderer = GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
    }


}
