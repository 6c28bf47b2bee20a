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
    }
}
