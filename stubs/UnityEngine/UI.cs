// Stand-in for the engine: the UI components, with nothing laid out or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which resizes the image's RectTransform to its
        /// sprite's size.
        /// </summary>
        public void SetNativeSize()
        {
        }
    }

    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(0, 0, 0, 1);
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            public void Invoke()
            {
                foreach (var call in listeners.ToArray())
                {
                    call();
                }
            }
        }
    }

    public class Slider : Component
    {
        public float minValue, maxValue = 1;
        float current;

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }

    public class CanvasScaler : Component
    {
        public float matchWidthOrHeight;
    }
}
