/*
 * Invisible checkpoint on a letter stroke. It flags when an object named point enters it. When
 * point leaves, it marks itself exited and asks the parent writemanager to judge, passing this
 * marker's sibling index.
 */
using UnityEngine;
using UnityEngine.UI;
public class writepoint : MonoBehaviour
{

    /// <summary>
    /// 是否被触碰到
    /// </summary>
    public bool istouched;
    /// <summary>
    /// 离开本点
    /// </summary>
    public bool isExit;
    private writemanager mymanager;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "point")
        {
            istouched = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "point")
        {
            isExit = true;
            // The sibling index is this marker's place in stroke order.
            mymanager.check(transform.GetSiblingIndex());
        }

    }

    // Use this for initialization
    void Start()
    {
        mymanager = transform.parent.GetComponent<writemanager>();
        GetComponent<Image>().color = Color.clear;
        istouched = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
