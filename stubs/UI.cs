// Stand-in for Unity's UI and events: only what the game's scripts call.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool preserveAspect;
    }

    public class Text : Component
    {
        /// <summary>
        /// text starts null and fontSize 0 here, unlike Unity's Text, which starts with an empty
        /// string and size 14.
        /// </summary>
        public string text;
        public Font font;
        public int fontSize;
        public bool resizeTextForBestFit;
        public int resizeTextMaxSize;
        public TextAnchor alignment;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
                call();
        }
    }
}
