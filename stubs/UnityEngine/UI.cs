// Stand-in for Unity's UI package (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems),
// plus UnityEngine.SceneManagement, .Rendering and .Video: headless, nothing is drawn; clicks
// come from the host (EnginePlayer). Not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> listeners = new List<Delegate>();

        /// <summary>A copy whose listeners on objects inside an instantiated hierarchy point at the copies.</summary>
        internal UnityEventBase CloneRemapped(Dictionary<Object, Object> map)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            foreach (Delegate d in listeners)
            {
                Object target = d.Target as Object, mapped;
                if (target != null && map.TryGetValue(target, out mapped))
                    copy.listeners.Add(Delegate.CreateDelegate(d.GetType(), mapped, d.Method));
                else
                    copy.listeners.Add(d);
            }
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : EventSystems.UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public override void SetNativeSize()
        {
            if (sprite != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public override void SetNativeSize()
        {
            if (texture != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(texture.width, texture.height);
        }
    }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
    }

    public class Selectable : EventSystems.UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class ToggleGroup : EventSystems.UIBehaviour
    {
        public bool allowSwitchOff { get; set; }
        internal List<Toggle> toggles = new List<Toggle>();
        internal void NotifyToggleOn(Toggle on)
        {
            foreach (Toggle t in toggles.ToArray()) if (t != on && t.isOn) t.isOn = false;
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        private bool on;
        private ToggleGroup toggleGroup;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public ToggleGroup group
        {
            get { return toggleGroup; }
            set
            {
                if (toggleGroup != null) toggleGroup.toggles.Remove(this);
                toggleGroup = value;
                if (value != null) value.toggles.Add(this);
            }
        }
        public bool isOn
        {
            get { return on; }
            set
            {
                // Setting isOn to false here can leave a group without allowSwitchOff with no
                // toggle on; Unity's Toggle turns itself back on in that case, while this stub
                // guards only in Click.
                if (on == value) return;
                on = value;
                if (value && toggleGroup != null) toggleGroup.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }
        /// <summary>What a click does: flips, except that a group keeps one toggle on.</summary>
        internal void Click()
        {
            if (on && toggleGroup != null && !toggleGroup.allowSwitchOff) return;
            isOn = !on;
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }
            public OptionData(string text) { this.text = text; }
        }
        public class DropdownEvent : UnityEvent<int> { }
        private int current;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public int value
        {
            get { return current; }
            set
            {
                // With no options the value here becomes 0 and onValueChanged can fire; Unity's
                // Dropdown returns with no change and no event when there are no options.
                int v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
        public void AddOptions(List<string> texts) { foreach (string t in texts) options.Add(new OptionData(t)); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
        /// <summary>Takes effect at the end of the current frame, as in Unity.</summary>
        public static void LoadScene(string sceneName)
        {
            Debug.Log("SceneManager.LoadScene: " + sceneName);
            Engine.pendingScene = sceneName;
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode { Zero = 0, One = 1, DstColor = 2, SrcColor = 3, OneMinusDstColor = 4, SrcAlpha = 5, OneMinusSrcColor = 6, DstAlpha = 7, OneMinusDstAlpha = 8, SrcAlphaSaturate = 9, OneMinusSrcAlpha = 10 }
}

namespace UnityEngine.Video
{
    /// <summary>Plays nothing; records what it was asked to play.</summary>
    public class VideoPlayer : Behaviour
    {
        public string url { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Debug.Log("VideoPlayer.Play: " + url); }
    }
}
