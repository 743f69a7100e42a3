// Stand-in for Unity's UI graphics: Graphic (colour), Image, RawImage, Text, Outline and Mask;
// nothing is drawn, the values are kept for the app and the Player's `show`.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
        public void SetNativeSize() { }
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        /// <summary>An estimate: each character as wide as the font is high.</summary>
        public float preferredWidth { get { return text.Length * fontSize; } }
    }

    public class Outline : Behaviour
    {
        public Color effectColor { get; set; }
    }

    public class Mask : Behaviour { }
    public class LayoutElement : Behaviour
    {
        public float preferredWidth { get; set; }
        public float preferredHeight { get; set; }
    }
}
