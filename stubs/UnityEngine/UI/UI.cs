// Stand-in for Unity's UnityEngine.UI (the engine can't be had here): the Graphic, Image, Text,
// InputField and ScrollRect members the game sets and reads. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => (RectTransform)transform;
        public virtual void SetNativeSize() { }
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite { get; set; }
        public Type type { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        float fill = 1;
        public override void SetNativeSize() { if (sprite != null) rectTransform.sizeDelta = sprite.rect.size; }
    }

    public class Text : Graphic
    {
        public virtual string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class ScrollRect : Behaviour
    {
        public bool vertical { get; set; } = true;
        public bool horizontal { get; set; } = true;
    }
}
