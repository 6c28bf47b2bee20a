// Stand-in for Unity's Resources: loads from the Resources folder beside the program (text files, plain prefab files, blank art placeholders).
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>The folder that Load reads; the Resources folder in the program's output.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>
        /// A GameObject (or a component on it) is built from the prefab file "&lt;path&gt;.prefab.txt" (a ".prefab" ending of the
        /// path is dropped first), as a template outside the scene; asked as Object, the prefab file wins when it exists.
        /// A TextAsset (or an Object) is the text of "&lt;path&gt;.txt". Null when no file answers for these.
        /// Any other asset type (Texture2D, AudioClip, Material, Font, ...) is a blank placeholder named after the path.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            if (path == null) return null;
            if (type == null) type = typeof(Object);
            string prefabPath = path.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase) ? path.Substring(0, path.Length - ".prefab".Length) : path;
            string prefabFile = Path.Combine(root, prefabPath + ".prefab.txt");
            bool component = typeof(Component).IsAssignableFrom(type);
            if (type == typeof(GameObject) || component || (type == typeof(Object) && File.Exists(prefabFile)))
            {
                if (!File.Exists(prefabFile)) return null;
                GameObject prefab = PrefabReader.Read(File.ReadAllText(prefabFile), prefabFile);
                return component ? prefab.GetComponent(type) : prefab;
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
            {
                string file = Path.Combine(root, path + ".txt");
                if (!File.Exists(file)) return null;
                return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
            {
                Object placeholder = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? (Object)Activator.CreateInstance(type, true)
                    : (Object)RuntimeHelpers.GetUninitializedObject(type);
                placeholder.name = Path.GetFileName(path);
                return placeholder;
            }
            return null;
        }
    }
}
