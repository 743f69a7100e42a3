// Stand-in for Unity's UI Text: the string a label shows.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }
}
