// Stand-in for Unity's UI module (not Unity's code): the Text and Image components that the
// scripts in src/ use. Nothing is drawn; the start prints them.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }
}
