using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Chooses how the CanvasScaler weighs width against height, using an 800x600 reference aspect.
/// </summary>
public class fenbianlv : MonoBehaviour
{

    // Use this for initialization
    private void Awake()
    {
        float _standardV = 800f;
        float _standardH = 600f;
        float _orignalV = 0f;
        float _orignalH = 0f;
        float _matchRate = 0f;
        _orignalV = Screen.width;
        _orignalH = Screen.height;
        float _standardRate = _standardV / _standardH;
        float _orignalRate = _orignalV / _orignalH;
        // Match rate is set only for screens narrower than 4:3; e.g. 1080x1920 gives 0.5625 <
        // 1.333.
        if (_orignalRate < _standardRate)
        {
            _matchRate = _standardRate / _orignalRate;
        }
        CanvasScaler scaler = transform.GetComponent<CanvasScaler>();
        // Zero means the screen is at least 4:3 wide, so scaling follows height (1); narrower
        // screens follow width (0).
        if (_matchRate == 0)
        {
            scaler.matchWidthOrHeight = 1f;
        }
        else
        {
            scaler.matchWidthOrHeight = 0f;
        }

    }
    void Update()
    {

    }
}
