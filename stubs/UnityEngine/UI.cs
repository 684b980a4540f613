// Stand-in for the game engine's UI parts (not the engine): Text and Image.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour { }
}
