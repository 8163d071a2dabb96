// Stand-in for the Unity engine's UI: images and texts hold what the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Color color = new Color(1, 1, 1);

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp(value, 0, 1); }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
