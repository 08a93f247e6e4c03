// Stand-in for the Unity engine: the UI components the scripts use, holding their values.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";

        public override string ToString() => $"Text \"{text}\"";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;

        public override string ToString() => $"Image sprite={sprite?.name} fill={fillAmount:0.###}";
    }
}
