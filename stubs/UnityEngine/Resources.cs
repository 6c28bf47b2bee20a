// Stand-in for Unity's Resources: loads from the Resources folder beside the program (text files and plain prefab files).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>The folder that Load reads; the Resources folder in the program's output.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>
        /// A GameObject (or a component on it) is built from the prefab file "&lt;path&gt;.prefab.txt", as a template outside the scene.
        /// A TextAsset is the text of "&lt;path&gt;.txt". Null when no file answers for these.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            if (path == null) return null;
            string prefabFile = Path.Combine(root, path + ".prefab.txt");
            bool component = typeof(Component).IsAssignableFrom(type);
            if (type == typeof(GameObject) || component)
            {
                if (!File.Exists(prefabFile)) return null;
                GameObject prefab = PrefabReader.Read(File.ReadAllText(prefabFile), prefabFile);
                return component ? prefab.GetComponent(type) : prefab;
            }
            if (type == typeof(TextAsset))
            {
                string file = Path.Combine(root, path + ".txt");
                if (!File.Exists(file)) return null;
                return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }
    }
}
