// Stand-in for the Unity engine (UnityEngine): Resources, which reads the game's assets from
// Resources/<path>.json beside the program (cached: the same object comes back each time), and the
// prefab copy that Instantiate uses. Written from the scripts' calls.
//
// The asset format, one asset a file:
// - "$type" names the class: a ScriptableObject class, or "GameObject" for a prefab. Other keys
//   are field (or settable property) names. The asset's name is its file name unless "name" is given.
// - Values: numbers, strings, bools, null; enums by name; Vector3/Vector2 as [x,y,z]/[x,y];
//   Color as [r,g,b,a]; lists and arrays as arrays; an object as a nested serializable class;
//   {"$ref":"path"} another asset (a Sprite or AudioClip with no file is a blank placeholder named
//   after the path's last part); inside a prefab {"$child":"0/1"} the object at that child-index
//   path from the prefab's root ("" = the root), or its component when the field is a component.
// - A prefab: {"$type":"GameObject","name","tag","active","position","rotation" (euler),"scale",
//   "components":[{"$type":...fields}],"children":[{...same, without "$type"}]}.
// - "$base":"path" starts from a copy of that prefab: the file's name, tag, transform and active
//   override the base's; its components are added to the root (or, where the root already has a
//   component of that type, set on it); its children are appended to the root, except an entry
//   with "$path":"0/1", which names an object of the base tree: its components are merged into that
//   object the same way and its children appended under it.
#pragma warning disable SYSLIB0050 // the NotSerialized and Serializable flags mark what Unity copies
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        internal static bool Loading => loadingDepth > 0;
        static int loadingDepth;

        /// <summary>The Resources folder: beside the program, or the RESOURCES_PATH setting.</summary>
        public static string Root = Environment.GetEnvironmentVariable("RESOURCES_PATH") ?? Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out Object cached)) return cached;
            string file = Path.Combine(Root, path + ".json");
            if (!File.Exists(file)) return null;
            loadingDepth++;
            try
            {
                using var doc = JsonDocument.Parse(File.ReadAllText(file));
                return Asset(path, doc.RootElement.Clone());
            }
            finally { loadingDepth--; }
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Load(Path.GetRelativePath(Root, f)[..^5].Replace('\\', '/')) as T)
                .Where(a => a != null).ToArray();
        }

        static Object Asset(string path, JsonElement json)
        {
            string typeName = json.GetProperty("$type").GetString();
            string name = json.TryGetProperty("name", out var n) ? n.GetString() : Path.GetFileName(path);
            if (typeName == "GameObject")
            {
                GameObject root = json.TryGetProperty("$base", out var b)
                    ? Prefabs.Copy(Load<GameObject>(b.GetString()), true)
                    : new GameObject(name, true);
                cache[path] = root;
                var fills = new List<Action>();
                Build(root, root, json, fills, true);
                foreach (var fill in fills) fill();
                return root;
            }
            var asset = (Object)Activator.CreateInstance(FindType(typeName), true);
            asset.name = name;
            cache[path] = asset;
            SetMembers(asset, json, null);
            return asset;
        }

        /// <summary>Builds (or, with "$base", adds to) an object of a prefab; fields are set once the tree exists.</summary>
        static void Build(GameObject root, GameObject go, JsonElement json, List<Action> fills, bool isRoot)
        {
            foreach (var p in json.EnumerateObject())
            {
                switch (p.Name)
                {
                    case "name": go.name = p.Value.GetString(); break;
                    case "tag": go.tag = p.Value.GetString(); break;
                    case "active": go.selfActive = p.Value.GetBoolean(); break;
                    case "position": go.transform.localPosition = (Vector3)Value(typeof(Vector3), p.Value, null); break;
                    case "rotation": go.transform.localEulerAngles = (Vector3)Value(typeof(Vector3), p.Value, null); break;
                    case "scale": go.transform.localScale = (Vector3)Value(typeof(Vector3), p.Value, null); break;
                }
            }
            if (json.TryGetProperty("components", out var comps))
                foreach (var c in comps.EnumerateArray())
                {
                    Type type = FindType(c.GetProperty("$type").GetString());
                    Component component = type == typeof(RectTransform) ? go.AddComponent(type)
                        : go.components.FirstOrDefault(x => x.GetType() == type) ?? go.AddComponentInternal<Component>(type);
                    fills.Add(() => SetMembers(component, c, root));
                }
            if (json.TryGetProperty("children", out var children))
                foreach (var c in children.EnumerateArray())
                {
                    GameObject child;
                    if (c.TryGetProperty("$path", out var at)) child = ChildAt(root, at.GetString());
                    else
                    {
                        child = new GameObject("GameObject", true);
                        child.transform.SetParent(go.transform, false);
                    }
                    Build(root, child, c, fills, false);
                }
        }

        static GameObject ChildAt(GameObject root, string path)
        {
            Transform t = root.transform;
            foreach (var i in path.Split('/', StringSplitOptions.RemoveEmptyEntries)) t = t.GetChild(int.Parse(i));
            return t.gameObject;
        }

        internal static Type FindType(string name)
        {
            foreach (var prefix in new[] { "", "UnityEngine.", "UnityEngine.UI.", "UnityEngine.AI.", "UnityEngine.EventSystems." })
            {
                Type t = typeof(Resources).Assembly.GetType(prefix + name);
                if (t != null) return t;
            }
            throw new InvalidDataException("Unknown asset type " + name);
        }

        static void SetMembers(object target, JsonElement json, GameObject root)
        {
            foreach (var p in json.EnumerateObject())
            {
                if (p.Name.StartsWith("$")) continue;
                if (target is Object && p.Name == "name" && !(target is Component)) continue;
                MemberInfo m = Member(target.GetType(), p.Name) ?? throw new InvalidDataException(target.GetType().Name + " has no field " + p.Name);
                if (m is FieldInfo f) f.SetValue(target, Value(f.FieldType, p.Value, root));
                else if (m is PropertyInfo pi) pi.SetValue(target, Value(pi.PropertyType, p.Value, root));
            }
        }

        static MemberInfo Member(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                MemberInfo m = (MemberInfo)t.GetField(name, flags) ?? t.GetProperty(name, flags);
                if (m is PropertyInfo p && !p.CanWrite) continue;
                if (m != null) return m;
            }
            return null;
        }

        static object Value(Type type, JsonElement v, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("$ref", out var r)) return Reference(type, r.GetString());
            if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("$child", out var c))
            {
                GameObject go = ChildAt(root, c.GetString());
                return type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.GetComponent(type);
            }
            if (type.IsEnum) return Enum.Parse(type, v.GetString());
            if (type == typeof(string)) return v.GetString();
            if (type == typeof(bool)) return v.GetBoolean();
            if (type == typeof(int)) return v.GetInt32();
            if (type == typeof(float)) return v.GetSingle();
            if (type == typeof(double)) return v.GetDouble();
            if (v.ValueKind == JsonValueKind.Array)
            {
                float F(int i) => i < v.GetArrayLength() ? v[i].GetSingle() : 0f;
                if (type == typeof(Vector3)) return new Vector3(F(0), F(1), F(2));
                if (type == typeof(Vector2)) return new Vector2(F(0), F(1));
                if (type == typeof(Color)) return new Color(F(0), F(1), F(2), v.GetArrayLength() > 3 ? F(3) : 1f);
                if (type.IsArray)
                {
                    Array a = Array.CreateInstance(type.GetElementType(), v.GetArrayLength());
                    for (int i = 0; i < a.Length; i++) a.SetValue(Value(type.GetElementType(), v[i], root), i);
                    return a;
                }
                var list = (IList)Activator.CreateInstance(type);
                Type item = type.GetGenericArguments()[0];
                foreach (var e in v.EnumerateArray()) list.Add(Value(item, e, root));
                return list;
            }
            object o = Activator.CreateInstance(type, true);
            SetMembers(o, v, root);
            return o;
        }

        static object Reference(Type type, string path)
        {
            Object asset = Load(path);
            if (asset == null && (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Object)))
            {
                asset = type == typeof(AudioClip) ? new AudioClip() : new Sprite();
                asset.name = Path.GetFileName(path);
                cache[path] = asset;
            }
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return asset;
        }
    }

    /// <summary>Copies a GameObject tree as Instantiate does.</summary>
    internal static class Prefabs
    {
        /// <summary>
        /// Copies the tree: public fields of the scripts (all non-[NonSerialized]
        /// fields of the stand-in's own components), lists and arrays into new ones, references into
        /// the tree pointed at the copies, other references kept.
        /// </summary>
        internal static GameObject Copy(GameObject source, bool asAsset)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyTree(source, null, asAsset, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            return root;
        }

        static GameObject CopyTree(GameObject source, Transform parent, bool asAsset, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, true) { tag = source.tag, selfActive = source.selfActive, isAsset = asAsset };
            map[source] = copy;
            if (source.transform is RectTransform rect)
            {
                var r = copy.AddComponent<RectTransform>();
                r.anchoredPosition = rect.anchoredPosition;
                r.sizeDelta = rect.sizeDelta;
            }
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (var c in source.components)
                if (!(c is Transform) && !c.destroyed) map[c] = copy.AddComponentInternal<Component>(c.GetType());
            foreach (var child in source.transform.children) CopyTree(child.gameObject, copy.transform, asAsset, map);
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Attributes.HasFlag(FieldAttributes.NotSerialized) || f.IsInitOnly) continue;
                    if (!engineType && !f.IsPublic) continue;
                    if (t == typeof(MonoBehaviour)) continue;
                    if (!Serializable(f.FieldType)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        /// <summary>
        /// As Unity's serializer does for a new script: its serialized strings, arrays and lists
        /// start empty, never null.
        /// </summary>
        internal static void SerializedDefaults(Component c)
        {
            for (Type t = c.GetType(); t != null && t.Namespace == null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(c) != null || f.IsInitOnly || !f.IsPublic) continue;
                    if (f.FieldType == typeof(string)) f.SetValue(c, "");
                    else if (f.FieldType.IsArray && Serializable(f.FieldType)) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType.IsGenericType && Serializable(f.FieldType)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
        }

        static bool Serializable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return true;
            if (type.IsValueType) return type.Namespace == "UnityEngine";
            if (type.IsArray) return Serializable(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(type.GetGenericArguments()[0]);
            return type.Attributes.HasFlag(TypeAttributes.Serializable);
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out object mapped) ? mapped : o;
                case Array a:
                    Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                case IList l:
                    var list = (IList)Activator.CreateInstance(l.GetType());
                    foreach (var e in l) list.Add(CopyValue(e, map));
                    return list;
                default: return value;
            }
        }
    }
}
