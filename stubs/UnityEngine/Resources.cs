// Stand-in for Unity's Resources: loads from the Resources folder beside the program.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>The folder that Load reads; the Resources folder in the program's output.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>A .txt file is a TextAsset. Null when no file answers the path.</summary>
        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(root, path + ".txt");
            if (!File.Exists(file)) return null;
            return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }
    }
}
