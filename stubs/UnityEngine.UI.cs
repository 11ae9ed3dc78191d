//Plain stand-in for the engine's UI.
namespace UnityEngine.UI;

public class Text
{
    public string text;
    public RectTransform rectTransform = new();
}

public class Image
{
    private float fill;
    public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0, 1); }
}
