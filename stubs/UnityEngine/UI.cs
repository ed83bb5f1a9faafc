// Stand-in for the Unity engine's UI, event-system and event types (not the engine itself), with
// only the members that src/ and the host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>Toggles that allow one of them on at a time.</summary>
    public class ToggleGroup : MonoBehaviour
    {
        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle other in Engine.behaviours.OfType<Toggle>().ToArray())
            {
                if (other.group == this && other != toggle)
                {
                    other.isOn = false;
                }
            }
        }
    }

    public class Toggle : Selectable
    {
        bool value;
        public ToggleGroup group;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        /// <summary>As in the engine, a new value turns the group's other toggles off, then raises onValueChanged.</summary>
        public bool isOn
        {
            get { return value; }
            set
            {
                if (value != this.value)
                {
                    this.value = value;
                    // Turning off a grouped toggle always succeeds here, even when it is the only
                    // one on; Unity's Toggle, when its group is active and allowSwitchOff is false
                    // as by default, keeps it on instead.
                    if (value && group != null)
                    {
                        group.NotifyToggleOn(this);
                    }
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}
