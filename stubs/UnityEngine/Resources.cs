// Stand-in for the Unity engine's Resources: text assets from the Resources folder beside the binaries, prefabs
// from the host's registry, and blank placeholders for missing art of a requested type.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] preferred = { ".txt", ".json", ".bytes", ".csv" };

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance;
            Object o;
            if (type.IsAssignableFrom(typeof(GameObject)) && Host.prefabs.TryGetValue(path, out Func<GameObject> build)) {
                if (!Host.assets.TryGetValue("prefab:" + path, out o)) Host.assets["prefab:" + path] = o = Host.Prefab(build);
                return o;
            }
            if (type.IsAssignableFrom(typeof(TextAsset))) {
                if (!Host.assets.TryGetValue("text:" + path, out o) && (o = Text(path)) != null) Host.assets["text:" + path] = o;
                return o;
            }
            if (type.IsAbstract || type == typeof(GameObject) || !typeof(Object).IsAssignableFrom(type)
                || typeof(Component).IsAssignableFrom(type)) return null;
            string key = type.FullName + ":" + path;
            if (!Host.assets.TryGetValue(key, out o)) {
                // Unity returns null when nothing is found at the path; here any concrete Object
                // type other than GameObject or a component gets a blank instance, cached by type
                // and path and named after the last path segment.
                Host.assets[key] = o = (Object)Activator.CreateInstance(type, true);
                o.name = path.Substring(path.LastIndexOf('/') + 1);
            }
            return o;
        }

        static TextAsset Text(string path)
        {
            string dir = Path.Combine(Host.ResourcesPath, Path.GetDirectoryName(path) ?? "");
            string file = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            string found = Directory.GetFiles(dir)
                .Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), file, StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => Path.GetFileNameWithoutExtension(f) == file ? 0 : 1)
                .ThenBy(f => { int i = Array.IndexOf(preferred, Path.GetExtension(f).ToLowerInvariant()); return i < 0 ? 9 : i; })
                .ThenBy(f => f, StringComparer.Ordinal).FirstOrDefault();
            return found == null ? null : new TextAsset(file, File.ReadAllBytes(found));
        }
    }
}
