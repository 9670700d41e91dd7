// Stand-in for the Unity engine's UI, which cannot run here: only the members the game's scripts
// call, and the listeners a pointer sets off, which the start uses.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    // What a pointer does to any control: hover it, click it.
    public class Selectable : Behaviour
    {
        public Action onPointerEnter;
        public Action onPointerClick;
    }

    public class Button : Selectable
    {
        public Action onClick;
    }

    public class Toggle : Selectable
    {
        public bool isOn = true;
        public Action<bool> onValueChanged;
    }

    public class Slider : Selectable
    {
        public float minValue;
        public float maxValue = 1f;
        float current;
        public Action<float> onValueChanged;

        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, minValue, maxValue); }
        }

        public float normalizedValue
        {
            get { return maxValue == minValue ? 0 : (current - minValue) / (maxValue - minValue); }
        }
    }
}

namespace TMPro
{
    public class TMP_Dropdown : UnityEngine.UI.Selectable
    {
        public List<string> options = new List<string>();
        public int value;
        public Action<int> onValueChanged;
        public string shownText = "";

        public void ClearOptions()
        {
            options.Clear();
        }

        public void AddOptions(List<string> newOptions)
        {
            options.AddRange(newOptions);
        }

        public void RefreshShownValue()
        {
            shownText = value >= 0 && value < options.Count ? options[value] : "";
        }
    }
}
