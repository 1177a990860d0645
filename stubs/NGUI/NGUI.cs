// Stand-in for the NGUI UI library (only the widget types and fields the game touches): plain
// components holding their values; nothing is drawn.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public float alpha = 1f;
}

public class UIWidget : UIRect
{
    public int width;
    public int height;
}

public class UIPanel : UIRect
{
    public Vector2 clipOffset;
}

public class UILabel : UIWidget
{
    public string text = "";
}
