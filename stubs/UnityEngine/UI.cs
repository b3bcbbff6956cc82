// Stand-in for the engine's UI (not the engine itself), written from the calls that src/ makes.
// See ../../../shared/engine.md.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class ScrollRect : Component
    {
        public RectTransform content;
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>Its listeners; a copied button gets its own list.</summary>
        public class ButtonClickedEvent : ICloneable
        {
            private List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            /// <summary>The host's call when the button is pressed.</summary>
            public void Invoke() => listeners.ToList().ForEach(call => call());

            public object Clone() => new ButtonClickedEvent { listeners = new List<Action>(listeners) };
        }
    }
}
