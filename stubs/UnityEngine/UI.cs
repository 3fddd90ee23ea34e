// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events):
// Text, Image, Button, Toggle and Dropdown with their events, and an EventSystem that answers
// whether a pointer is over a UI element. A UI element's RectTransform holds its place on the
// screen in pixels (anchoredPosition = centre, sizeDelta = size), set by the scene's builder.
// Written from the scripts' calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public partial class RectTransform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;

        internal bool Contains(Vector3 p) => sizeDelta.x > 0 &&
            Math.Abs(p.x - anchoredPosition.x) <= sizeDelta.x / 2 && Math.Abs(p.y - anchoredPosition.y) <= sizeDelta.y / 2;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action a) => listeners.Add(a);
        public void Invoke() { foreach (var a in listeners.ToList()) a(); }
    }

    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> a) => listeners.Add(a);
        public void Invoke(T value) { foreach (var a in listeners.ToList()) a(value); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    /// <summary>Places its children's rectangles in a row, from its own centre rightwards.</summary>
    public class HorizontalLayoutGroup : MonoBehaviour
    {
        /// <summary>
        /// Unity's layout group starts with a spacing of 0 and places children by their sizes and
        /// padding; this stub starts at 110 and puts child i at the group's centre plus i times
        /// spacing.
        /// </summary>
        public float spacing = 110;

        void Update()
        {
            var own = (RectTransform)transform;
            for (int i = 0; i < transform.childCount; i++)
                if (transform.GetChild(i) is RectTransform r) r.anchoredPosition = new Vector2(own.anchoredPosition.x + i * spacing, own.anchoredPosition.y);
        }
    }

    public class Button : Behaviour
    {
        [NonSerialized] public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Behaviour
    {
        [NonSerialized] public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool on;
        public bool isOn
        {
            get => on;
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
    }

    public class Dropdown : Behaviour
    {
        [Serializable]
        public class OptionData
        {
            public string text { get; set; }
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }

        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        [NonSerialized] public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        int selected;

        public int value
        {
            get => selected;
            set
            {
                // Unity clamps the value into the options range and ignores it when there are no
                // options; this stub stores any value and still raises the event, only skipping
                // the caption when out of range.
                if (selected == value) return;
                selected = value;
                if (captionText != null && value >= 0 && value < options.Count) captionText.text = options[value].text;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; internal set; }

        internal static IEnumerable<GameObject> UIUnder(Vector3 p) => Engine.SceneObjects
            .Where(g => g.activeInHierarchy && g.transform is RectTransform r && r.Contains(p)
                && g.components.OfType<UI.Graphic>().Any(x => x.raycastTarget && x.enabled));

        public bool IsPointerOverGameObject() => UIUnder(Input.mousePosition).Any();

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) =>
            raycastResults.AddRange(UIUnder(eventData.position).Select(g => new RaycastResult { gameObject = g }));
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    /// <summary>Nothing hovers here, so the enter and exit handlers are never called.</summary>
    public interface IPointerEnterHandler { }
    public interface IPointerExitHandler { }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
