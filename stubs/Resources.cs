// Stand-in for Unity's Resources: a prefab is a file under Resources/ beside the build that names the component it carries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            if (!prefabs.ContainsKey(path))
            {
                string typeName = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", path + ".prefab")).Trim();
                Type type = null;
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) type = type ?? assembly.GetType(typeName);
                prefabs[path] = new GameObject(Path.GetFileName(path), type);
            }
            return prefabs[path];
        }
    }
}
