// Stand-in for Unity's UI components (UnityEngine.UI) and UnityEvent: they hold their values, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> calls = new List<Action>();
        public void AddListener(Action call) => calls.Add(call);
        public void Invoke() { foreach (var call in calls.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    /// <summary>host/ wires onClick as a scene does; a click does nothing unless the button is interactable.</summary>
    public class Button : Component
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Image : Component
    {
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Scrollbar : Component
    {
        float position;
        public float value { get => position; set => position = Mathf.Clamp01(value); }
    }
}
