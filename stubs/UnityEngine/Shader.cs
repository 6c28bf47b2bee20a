// Stand-in for Unity's Shader: a name only; Find always answers.
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        internal Shader() { }

        public static Shader Find(string name) { return new Shader { name = name }; }
    }
}
