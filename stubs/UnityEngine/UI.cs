// Stand-in for the Unity engine: the UI components that the scripts use.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
