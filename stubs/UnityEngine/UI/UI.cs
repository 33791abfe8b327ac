// Stand-in for Unity's UI (UnityEngine.UI): the components the game's screens read and set. Nothing is drawn;
// the host's `show` prints each active Text.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }

    public class Text : Graphic
    {
        public virtual string text { get; set; } = string.Empty;
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;

        public bool IsInteractable() => interactable;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float value { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    /// <summary>Lays its children out in a row; nothing is drawn.</summary>
    public class HorizontalLayoutGroup : Behaviour { }
}
