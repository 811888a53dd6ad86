// Stand-in for Unity's UI components (UnityEngine.UI): Image, Text, InputField, Button, and Toggle
// with ToggleGroup. Drawing is left to the Player, which prints what each component shows.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
        /// <summary>
        /// A plain field with no clamping, unlike Unity, whose setter keeps it within 0 to 1.
        /// </summary>
        public float fillAmount = 1f;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void Invoke()
            {
                foreach (Action call in listeners.ToArray())
                {
                    call();
                }
            }
        }
    }

    public class Toggle : MonoBehaviour
    {
        public ToggleEvent onValueChanged = new ToggleEvent();
        private ToggleGroup toggleGroup;
        private bool on;

        public ToggleGroup group
        {
            get { return toggleGroup; }
            // Joining a group here never removes the toggle from its old group, and a null group
            // throws, unlike Unity, which unregisters it and accepts null.
            set
            {
                toggleGroup = value;
                value.toggles.Add(this);
            }
        }

        /// <summary>
        /// Raises onValueChanged when it changes; in a group, turning one on first turns the others off.
        /// </summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value)
                {
                    return;
                }
                if (value && toggleGroup != null)
                {
                    foreach (Toggle other in toggleGroup.toggles)
                    {
                        if (other != this)
                        {
                            other.isOn = false;
                        }
                    }
                }
                on = value;
                onValueChanged.Invoke(value);
            }
        }

        public class ToggleEvent
        {
            private List<Action<bool>> listeners = new List<Action<bool>>();

            public void AddListener(Action<bool> call)
            {
                listeners.Add(call);
            }

            public void Invoke(bool value)
            {
                foreach (Action<bool> call in listeners.ToArray())
                {
                    call(value);
                }
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal List<Toggle> toggles = new List<Toggle>();
    }
}
