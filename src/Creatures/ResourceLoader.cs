using System;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Loads the game's assets from Resources.
    /// </summary>
    public class ResourceLoader
    {
        /// <summary>
        /// Null when nothing answers the path.
        /// </summary>
        public static UnityEngine.Object LoadResource(string path, Type type)
        {
            UnityEngine.Object resource = Resources.Load(path, type);
            if (resource == null)
                Util.LOG.DebugError("ResourceLoader.cs> Not found : " + path);
            return resource;
        }

        /// <summary>
        /// The asset in the folder, which may end in "/" or not.
        /// </summary>
        public static UnityEngine.Object LoadResource(string folder, string name)
        {
            return LoadResource(JoinPath(folder, name), typeof(UnityEngine.Object));
        }

        #region CreatePrefab
        /// <summary>
        /// A copy of the prefab at the path (which may end in ".prefab"), in the scene. Null, with
        /// an error, when there is none.
        /// </summary>
        public static GameObject CreatePrefab(string path)
        {
            GameObject prefab = (GameObject)LoadResource(path, typeof(GameObject));
            if (prefab == null)
                return null;
            return UnityEngine.Object.Instantiate(prefab);
        }

        /// <summary>
        /// The folder may end in "/" or not.
        /// </summary>
        public static GameObject CreatePrefab(string folder, string name)
        {
            return CreatePrefab(JoinPath(folder, name));
        }

        /// <summary>
        /// Placed at the world position.
        /// </summary>
        public static GameObject CreatePrefab(string folder, string name, Vector3 position)
        {
            GameObject go = CreatePrefab(folder, name);
            if (go != null)
                go.transform.position = position;
            return go;
        }

        /// <summary>
        /// Under the parent, keeping the prefab's local position, rotation and scale.
        /// </summary>
        public static GameObject CreatePrefab(string folder, string name, Transform parent)
        {
            GameObject go = CreatePrefab(folder, name);
            if (go != null)
                go.transform.SetParent(parent, false);
            return go;
        }

        static string JoinPath(string folder, string name)
        {
            if (string.IsNullOrEmpty(folder) || folder.EndsWith("/"))
                return folder + name;
            return folder + "/" + name;
        }
        #endregion
    }
}
