/*
 * Turns this object's UI Image into a drawing surface. A screen-sized texture is filled with
 * off-white, wrapped in a sprite, and painted black while the left mouse button is held. Each
 * frame the cursor is stored in viewport coordinates, and GenerateTexture stamps discs along the
 * segment between the two newest points. Releasing the button clears the points so that the next
 * stroke does not join the last one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PainterControl : MonoBehaviour
{

    Sprite sprite;
    Texture2D texture;
    Image image;
    public float width;
    List<Vector2> AllPoints;
    Color mycolor;
    void Start()
    {
        Inital();
        sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
        image = GetComponent<Image>();
        image.sprite = sprite;
        mycolor = new Color(0, 0, 0, 1);

        //初始化容器
        AllPoints = new List<Vector2>();
    }
    void Inital()
    {
        texture = new Texture2D(Screen.width, Screen.height);
        for (int i = 0; i < Screen.width; i++)
        {
            for (int j = 0; j < Screen.height; j++)
            {
                texture.SetPixel(i, j, new Color(0.95f, 0.95f, 0.9f, 1f));
            }
        }
        texture.Apply();
    }
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            AllPoints.Add((Vector2)Camera.main.ScreenToViewportPoint(Input.mousePosition));
            GenerateTexture();

        }
        if (Input.GetMouseButtonUp(0))
        {
            AllPoints.Clear();
        }
    }
    void GenerateTexture()
    {
        if (AllPoints.Count > 2)
        {
            // Trimming to the two newest points means only the latest segment is redrawn each
            // frame. The first point of a stroke draws nothing because the loop below needs two
            // points.
            AllPoints.Remove(AllPoints[0]);
        }
        for (int i = 1; i < AllPoints.Count; i++)
        {
            for (int j = 0; j < 100; j++)
            {
                // Viewport coordinates run from 0 to 1, so multiplying by the texture size gives
                // pixels. The 100 steps go from the newer point toward the older one; for example,
                // j=50 lands halfway between them.
                int x = (int)Mathf.Lerp(AllPoints[i].x * texture.width, AllPoints[i - 1].x * texture.width, j / 100f);
                int y = (int)Mathf.Lerp(AllPoints[i].y * texture.height, AllPoints[i - 1].y * texture.height, j / 100f);
                // Each stamp is a filled disc of radius 35 px; pixels outside the texture are
                // skipped.
                for (int x1 = -35; x1 < 35; x1++)
                {
                    for (int y1 = -35; y1 < 35; y1++)
                    {
                        if (x1 * x1 + y1 * y1 <= 35 * 35 && x + x1 >= 0 && x + x1 < texture.width && y + y1 >= 0 && y + y1 < texture.height)
                        {
                            texture.SetPixel(x + x1, y + y1, mycolor);
                        }
                    }
                }
            }


        }
        texture.Apply();
    }

}
