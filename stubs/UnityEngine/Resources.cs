// Stand-in for UnityEngine.Resources: loads text assets from the Resources folder copied beside
// the running assembly, found by path without extension as in Unity.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(file);
            if (!Directory.Exists(dir))
                return null;
            string name = Path.GetFileName(file);
            foreach (string f in Directory.GetFiles(dir, name + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == name)
                    return new TextAsset(name, File.ReadAllBytes(f));
            return null;
        }

        // Nothing is cached, so there is nothing to unload: the operation is done at once.
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }
}
