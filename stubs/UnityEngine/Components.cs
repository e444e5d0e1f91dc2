// Stand-in for the engine's rendering, audio and UI components that the game's scripts use, not the
// engine itself: nothing is drawn or heard; audio prints a line naming the clip.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>Art is a blank placeholder named after its path.</summary>
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class AnimationClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material() { }
        public Material(Material source)
        {
            if (source == null) return;
            name = source.name; color = source.color;
            props = new Dictionary<string, object>(source.props);
        }
        public void SetColor(string property, Color c) { props[property] = c; }
        public void SetTexture(string property, Texture t) { props[property] = t; }
        public Texture GetTexture(string property) { object t; return props.TryGetValue(property, out t) ? t as Texture : null; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        bool ownMaterial;
        /// <summary>This renderer's own copy of its material, made on first use as the engine does.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial) { sharedMaterial = new Material(sharedMaterial); ownMaterial = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownMaterial = true; }
        }
        internal override void OnCloned() { ownMaterial = false; }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Collider : Component { public bool enabled = true; }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float orthographicSize = 5;
        public bool orthographic;
        /// <summary>The first active camera.</summary>
        public static Camera main
        {
            // Any active and enabled camera is taken, whatever its tag, and kept while it stays
            // so; Unity's Camera.main looks only at enabled cameras tagged MainCamera.
            get { return _main != null && _main.isActiveAndEnabled ? _main : (_main = Engine.FindObject<Camera>()); }
        }
        static Camera _main;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Engine.Output.Add(gameObject.name + ": play " + (clip == null ? "nothing" : clip.name)); }
        public void Stop() { if (isPlaying) Engine.Output.Add(gameObject.name + ": stop"); isPlaying = false; }
        public void PlayOneShot(AudioClip c) { if (c != null) Engine.Output.Add(gameObject.name + ": play " + c.name); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy();
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke() { foreach (UnityAction c in calls.ToArray()) c(); }
        internal override UnityEventBase Copy()
        {
            UnityEvent e = (UnityEvent)System.Activator.CreateInstance(GetType());
            e.calls.AddRange(calls);
            return e;
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke(T0 arg) { foreach (UnityAction<T0> c in calls.ToArray()) c(arg); }
        internal override UnityEventBase Copy()
        {
            UnityEvent<T0> e = (UnityEvent<T0>)System.Activator.CreateInstance(GetType());
            e.calls.AddRange(calls);
            return e;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class BaseEventData { }
    public class PointerEventData : BaseEventData { }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }

    public class EventSystem : UIBehaviour
    {
        static EventSystem _current;
        /// <summary>The first active event system.</summary>
        public static EventSystem current
        {
            get { return _current != null && _current.isActiveAndEnabled ? _current : (_current = Engine.FindObject<EventSystem>()); }
            set { _current = value; }
        }
        public GameObject currentSelectedGameObject { get; private set; }
        /// <summary>
        /// Only records the object: Unity's version also sends a deselect to the old selection and
        /// a select to the new one, so OnSelect handlers are not called from here.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
        /// <summary>No pointer here: it is never over a UI object.</summary>
        public bool IsPointerOverGameObject() { return false; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Selectable : UIBehaviour, ISelectHandler
    {
        public bool interactable = true;
        public void Select()
        {
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
        }
        public virtual void OnSelect(BaseEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData)
        {
            // The click's pointer button is not looked at, where Unity's Button reacts only to the
            // left button.
            if (interactable && isActiveAndEnabled) onClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : Events.UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        /// <summary>
        /// These are plain fields here, so changing a bound leaves the current value as it is,
        /// whereas Unity re-clamps the value when either bound is set.
        /// </summary>
        public float minValue = 0, maxValue = 1;
        float _value;
        public float value
        {
            get { return _value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : Events.UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool _isOn;
        public bool isOn { get { return _isOn; } set { if (_isOn != value) { _isOn = value; onValueChanged.Invoke(value); } } }
    }
}

namespace TMPro
{
    /// <summary>
    /// The members here are numbered 0 to 8, unlike TextMesh Pro, where each value combines a
    /// horizontal and a vertical flag, so only the names match.
    /// </summary>
    public enum TextAlignmentOptions { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
        public float fontSize = 36;
        public TextAlignmentOptions alignment = TextAlignmentOptions.TopLeft;
    }

    public class TextMeshPro : TMP_Text { }
}
