// Stands in for Unity UI (UnityEngine.UI): Text, Image, Selectable, Button with its click event, Shadow.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }

    public class Image : MaskableGraphic
    {
        private float fill = 1f;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }

        public Sprite sprite { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        // Listeners added by code are not copied with the object, as in Unity.
        internal override void AfterCopy(Dictionary<Object, Object> map)
        {
            onClick = new ButtonClickedEvent();
        }
    }

    public class Shadow : Behaviour
    {
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
    }
}
