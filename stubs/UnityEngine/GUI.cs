// Stand-in for the engine's immediate-mode GUI (no renderer here): each OnGUI pass is recorded in
// draw order for the host to show. A host click answers once, on the first Button, Toggle or
// SelectionGrid choice with that caption; typed text and set slider values go to the Nth text
// field or slider of the pass.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class GUI
    {
        /// <summary>What the last OnGUI pass drew, one line a control.</summary>
        public static readonly List<string> drawn = new List<string>();

        static readonly List<string> drawing = new List<string>();
        static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
        static readonly Dictionary<int, float> slid = new Dictionary<int, float>();
        static string click;
        static int textFields, sliders;

        public static void Click(string caption)
        {
            click = caption;
        }

        public static void Type(int field, string text)
        {
            typed[field] = text;
        }

        public static void Slide(int slider, float value)
        {
            slid[slider] = value;
        }

        internal static bool input
        {
            get { return click != null || typed.Count > 0 || slid.Count > 0; }
        }

        internal static void Begin()
        {
            drawing.Clear();
            textFields = sliders = 0;
        }

        /// <summary>Input that no control took in this pass is dropped.</summary>
        internal static void End()
        {
            drawn.Clear();
            drawn.AddRange(drawing);
            typed.Clear();
            slid.Clear();
            click = null;
        }

        static bool Clicked(string caption)
        {
            if (click != caption) return false;
            click = null;
            return true;
        }

        public static void Box(Rect position, Texture image)
        {
            drawing.Add("Box " + image?.name);
        }

        public static void Box(Rect position, GUIContent content)
        {
            Box(position, content.image);
        }

        public static void Label(Rect position, string text)
        {
            drawing.Add("Label " + text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Label(position, text);
        }

        public static bool Button(Rect position, string text)
        {
            drawing.Add("Button " + text);
            return Clicked(text);
        }

        public static string TextField(Rect position, string text)
        {
            if (typed.TryGetValue(++textFields, out string entry)) text = entry;
            drawing.Add($"TextField {textFields}: {text}");
            return text;
        }

        public static string TextField(Rect position, string text, GUIStyle style)
        {
            return TextField(position, text);
        }

        /// <summary>
        /// The stub's TextArea only records the text and never takes typed input, whereas Unity's
        /// lets the user edit it and returns the new text.
        /// </summary>
        public static string TextArea(Rect position, string text, GUIStyle style)
        {
            drawing.Add("TextArea " + text);
            return text;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            if (slid.TryGetValue(++sliders, out float entry)) value = System.Math.Clamp(entry, leftValue, rightValue);
            drawing.Add($"Slider {sliders}: {value.ToString("0.##", CultureInfo.InvariantCulture)}");
            return value;
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            if (Clicked(text)) value = !value;
            drawing.Add($"Toggle [{(value ? "x" : " ")}] {text}");
            return value;
        }

        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
        {
            for (int i = 0; i < texts.Length; i++)
                if (Clicked(texts[i])) selected = i;
            List<string> choices = new List<string>();
            for (int i = 0; i < texts.Length; i++) choices.Add(i == selected ? $"[{texts[i]}]" : texts[i]);
            drawing.Add("Choice " + string.Join(" ", choices));
            return selected;
        }

        /// <summary>
        /// The stub returns the scroll position unchanged and draws nothing, while Unity's scroll
        /// view lets the user scroll and returns the new position.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }
    }
}
