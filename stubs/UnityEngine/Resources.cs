// Stand-in for the engine: loads assets from the Resources folder copied beside the game's build. An
// asset exists when a file of that path exists, whatever its extension; it holds only its name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cargados = new Dictionary<(string, Type), Object>();
        static string Raiz => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string carpeta = Path.Combine(Raiz, Path.GetDirectoryName(path));
            string nombre = Path.GetFileName(path);
            if (!Directory.Exists(carpeta) || !Directory.EnumerateFiles(carpeta).Any(f => Path.GetFileNameWithoutExtension(f) == nombre))
                return null;
            if (!cargados.TryGetValue((path, systemTypeInstance), out Object asset))
            {
                asset = (Object)Activator.CreateInstance(systemTypeInstance);
                asset.name = nombre;
                cargados[(path, systemTypeInstance)] = asset;
            }
            return asset;
        }

        /// <summary>The assets of a folder, in name order.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string carpeta = Path.Combine(Raiz, path);
            if (!Directory.Exists(carpeta)) return new T[0];
            return Directory.EnumerateFiles(carpeta).Select(Path.GetFileNameWithoutExtension)
                .OrderBy(n => n, StringComparer.Ordinal).Select(n => Load<T>(path + "/" + n)).ToArray();
        }
    }
}
