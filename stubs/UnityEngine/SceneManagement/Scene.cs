// Stand-in for Unity's SceneManagement.Scene: the name and build index of a loaded scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly string _name;
        readonly int _buildIndex;

        internal Scene(string name, int buildIndex)
        {
            _name = name;
            _buildIndex = buildIndex;
        }

        public string name { get { return _name; } }

        /// <summary>The index in Engine.buildScenes, or -1.</summary>
        public int buildIndex { get { return _buildIndex; } }
    }
}
