// Stand-in for Unity's UI, events, scene manager and TextMesh Pro (UnityEngine.UI,
// UnityEngine.Events, UnityEngine.SceneManagement, TMPro): state and listeners only.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Controls hold plain fields, and Slider and Dropdown run their events only when a set value
    /// differs from the one held.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var call in calls.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var call in calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>A change runs onValueChanged.</summary>
        public float value
        {
            get => current;
            // Unlike Unity, which clamps a slider's value to its minimum and maximum, any value is
            // stored here.
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
    }

    public class Dropdown : Behaviour
    {
        int current;
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();

        /// <summary>A change runs onValueChanged.</summary>
        public int value
        {
            get => current;
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The player's scene n replaces the current one at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestScene(sceneBuildIndex);
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
    }
}
