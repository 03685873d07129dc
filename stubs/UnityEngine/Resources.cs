// Stands in for Unity's Resources: tables from <path>.json, blank art, a missing prefab is null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class ScriptableObject : Object { }

    public static class Resources
    {
        // the same object for every load of a path
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        internal static void Clear() { loaded.Clear(); }
        internal static void Put(string path, Object asset) { loaded[asset.GetType().FullName + "|" + path] = asset; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.FullName + "|" + path;
            Object asset;
            if (loaded.TryGetValue(key, out asset)) return asset;
            asset = Read(path, systemTypeInstance);
            if (asset != null) loaded[key] = asset;
            return asset;
        }

        static Object Read(string path, Type type)
        {
            string assetName = Path.GetFileName(path);
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                // an atlas without a file is blank; a game table without one is missing
                string file = Path.Combine(EngineHost.ResourcesRoot, path + ".json");
                bool outside = type.Assembly == typeof(Object).Assembly;
                if (!File.Exists(file) && !outside) return null;
                ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
                if (File.Exists(file))
                    using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                        Fill(so, doc.RootElement);
                so.name = assetName;
                return so;
            }
            if (type == typeof(GameObject)) return null;
            // Any type other than a game table or a prefab gets a new blank object named after the
            // last part of the path, even when nothing exists there, while Unity's Load returns
            // null for a path with no asset.
            Object placeholder = (Object)Activator.CreateInstance(type, true);
            placeholder.name = assetName;
            return placeholder;
        }

        // public and [SerializeField] fields by name; a missing one keeps its default
        static void Fill(object target, JsonElement json)
        {
            for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    JsonElement value;
                    if (Engine.Serialized(f) && json.TryGetProperty(f.Name, out value)) f.SetValue(target, Convert(value, f.FieldType));
                }
            if (!target.GetType().IsValueType) Engine.SerializerDefaults(target, 0);
        }

        static object Convert(JsonElement json, Type type)
        {
            if (type == typeof(string)) return json.GetString();
            if (type.IsEnum)
                return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString(), true) : Enum.ToObject(type, json.GetInt64());
            if (type.IsPrimitive)
                return System.Convert.ChangeType(json.GetDouble(), type, System.Globalization.CultureInfo.InvariantCulture);
            if (type.IsArray)
            {
                Type e = type.GetElementType();
                Array a = Array.CreateInstance(e, json.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in json.EnumerateArray()) a.SetValue(Convert(item, e), i++);
                return a;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type e = type.GetGenericArguments()[0];
                IList l = (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in json.EnumerateArray()) l.Add(Convert(item, e));
                return l;
            }
            object o = Activator.CreateInstance(type, true);
            Fill(o, json);
            return o;
        }
    }
}
