// Stand-in for Unity's UI: Canvas, Text, Image, Slider (onValueChanged fires when the value
// changes), UnityEvent, the immediate-mode GUI (GUI.Button is true in the frame the host clicks
// that caption) and the event system (the host says whether the pointer is over the UI).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class GUI
    {
        static readonly HashSet<string> clicks = new HashSet<string>(), pending = new HashSet<string>();
        /// <summary>Stand-in only: the labels drawn in the last OnGUI pass.</summary>
        public static readonly List<string> Labels = new List<string>();
        static readonly List<string> drawing = new List<string>();

        /// <summary>Stand-in only: clicks the button with this caption in the next frame.</summary>
        public static void Click(string caption) => pending.Add(caption);
        public static void Label(Rect position, string text) => drawing.Add(text);
        public static bool Button(Rect position, string text) => clicks.Contains(text);
        internal static void BeginGUI() { clicks.Clear(); clicks.UnionWith(pending); pending.Clear(); drawing.Clear(); }
        internal static void EndGUI() { Labels.Clear(); Labels.AddRange(drawing); clicks.Clear(); }
        internal static void Reset() { clicks.Clear(); pending.Clear(); Labels.Clear(); drawing.Clear(); }
    }
}

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T>
    {
        List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> call) => listeners.Add(call);
        public void RemoveListener(Action<T> call) => listeners.Remove(call);
        public void Invoke(T value) { foreach (var l in listeners.ToList()) l(value); }
    }

}

namespace UnityEngine.UI
{
    public class Canvas : Behaviour { }

    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform => gameObject.transform as RectTransform ?? (RectTransform)gameObject.AddComponent(typeof(RectTransform));
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Slider : Behaviour
    {
        float valueField;
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float value
        {
            get => valueField;
            set
            {
                float v = Mathf.Clamp(value, Math.Min(minValue, maxValue), Math.Max(minValue, maxValue));
                if (v == valueField) return;
                valueField = v;
                onValueChanged.Invoke(v);
            }
        }
        [Serializable] public class SliderEvent : Events.UnityEvent<float> { }
    }

}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; set; } = new EventSystem();
        /// <summary>Stand-in only: the host says whether the pointer is over a UI element.</summary>
        public bool PointerOverUI { get; set; }
        public bool IsPointerOverGameObject() => PointerOverUI;
    }

    public class PointerEventData { public Vector2 position; }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}
