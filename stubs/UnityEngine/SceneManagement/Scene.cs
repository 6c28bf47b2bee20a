// Stand-in for Unity's SceneManagement.Scene: the name of a loaded scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly string _name;

        internal Scene(string name)
        {
            _name = name;
        }

        public string name { get { return _name; } }
    }
}
