// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
namespace UnityEngine.UI
{
    /// <summary>Base of UI components that have a colour.</summary>
    public class Graphic : Behaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
    }

    /// <summary>A UI text: its string, font and colour are stored.</summary>
    public class Text : Graphic
    {
        private string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
    }

    /// <summary>A UI image: its sprite and colour are stored.</summary>
    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    /// <summary>Base of interactive UI components.</summary>
    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    /// <summary>A UI button (stored state only).</summary>
    public class Button : Selectable
    {
    }
}
