/*
 * Sets the CanvasScaler's width/height match at startup by comparing the screen aspect with an
 * 800x600 reference.
 */
using UnityEngine;
using UnityEngine.UI;
public class fenbianlv : MonoBehaviour
{

    // Use this for initialization
    private void Awake()
    {
        float _standardWidth = 800f;
        float _standardHeight = 600f;
        float _screenWidth = 0f;
        float _screenHeight = 0f;
        float _matchRate = 0f;
        _screenWidth = Screen.width;
        _screenHeight = Screen.height;
        float _standardRate = _standardWidth / _standardHeight;
        float _screenRate = _screenWidth / _screenHeight;
        // _matchRate stays 0 unless the screen is narrower than 4:3. A 1920x1080 screen (1.78)
        // keeps 0 and matches height (1), while 1024x1024 (1.0) gives about 1.33 and matches width
        // (0).
        if (_screenRate < _standardRate)
        {
            _matchRate = _standardRate / _screenRate;
        }
        CanvasScaler scaler = transform.GetComponent<CanvasScaler>();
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
