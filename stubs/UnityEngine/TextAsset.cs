// Stand-in for Unity's TextAsset: the text of a .txt resource.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string _text;

        public TextAsset(string text) { _text = text; }

        public string text { get { return _text; } }
    }
}
