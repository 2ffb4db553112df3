// Stand-in for Unity's UI Text, Image and Button: only the members that the game's scripts call.
// Nothing is drawn; the host's "show" command prints their state.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    /// <summary>
    /// The host taps a button only while it is interactable.
    /// </summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
