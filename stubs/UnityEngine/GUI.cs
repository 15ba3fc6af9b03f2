// Stand-in for the Unity engine (not rebuilt): immediate-mode GUI. There is no renderer, so a label
// is written as one line of standard output.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle box = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static void Label(Rect position, string text)
        {
            Console.WriteLine($"label \"{text}\" at ({position.x:0.##}, {position.y:0.##}) size {skin.label.fontSize} colour {skin.label.normal.textColor}");
        }
    }
}
