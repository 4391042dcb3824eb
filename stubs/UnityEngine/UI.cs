// Stand-in for the engine: its UI parts (texts, images, buttons, their events and the selection).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        private float relleno = 1;

        /// <summary>Kept within 0..1.</summary>
        public float fillAmount
        {
            get => relleno;
            set => relleno = Math.Clamp(value, 0, 1);
        }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> oyentes = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            oyentes.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction oyente in oyentes.ToArray()) oyente();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public GameObject currentSelectedGameObject { get; private set; }

        /// <summary>
        /// Only stores the object, unlike Unity, which also sends deselect and select events to the
        /// old and new selection.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }
}
