// Stand-in for Unity's UnityEngine.Object: the base of every engine object and asset.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public override string ToString() { return name; }
    }
}
