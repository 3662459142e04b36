// Stand-in for Unity's UI (UnityEngine.UI): what the title screen's widgets hold. Each text shown is printed.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown;

        public string text
        {
            get { return shown; }
            set
            {
                if (value != shown) PlayerLoop.Show(name + ": \"" + value + "\"");
                shown = value;
            }
        }
    }

    // Shows what is typed into it as a Text does.
    public class InputField : Text { }

    public class Image : Component
    {
        Sprite shown;

        public Sprite sprite
        {
            get { return shown; }
            set { shown = value; PlayerLoop.Show(name + " shows " + value.name); }
        }

        public void SetNativeSize() { }
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component { }
}
