// Stand-in for Unity's LayerMask: layer names over a fixed list (Unity's built-in layers, then the game's).
namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] _names = new string[32];

        static LayerMask()
        {
            _names[0] = "Default";
            _names[1] = "TransparentFX";
            _names[2] = "Ignore Raycast";
            _names[4] = "Water";
            _names[5] = "UI";
            _names[8] = "Dialog";
        }

        /// <summary>-1 for a name not in the list.</summary>
        public static int NameToLayer(string layerName)
        {
            for (int i = 0; i < _names.Length; i++)
                if (_names[i] != null && _names[i] == layerName) return i;
            return -1;
        }
    }
}
