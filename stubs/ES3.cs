// Stand-in for Easy Save 3 (ES3, a static class in the global namespace): keyed values kept in real
// files under Application.persistentDataPath, one JSON object per file, one member per key. Only
// the calls the scripts make: Save, Load, KeyExists, DeleteKey, each with a file path.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;
using UnityEngine;

public static class ES3
{
    // Public fields only, as Unity serializes them; properties (such as Vector3.normalized or
    // Object.name) are left out. A ScriptableObject loads into a new instance of its type.
    static readonly JsonSerializerOptions options = new JsonSerializerOptions
    {
        IncludeFields = true,
        WriteIndented = true,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } },
    };

    static void FieldsOnly(JsonTypeInfo info)
    {
        if (info.Kind != JsonTypeInfoKind.Object) return;
        for (int i = info.Properties.Count - 1; i >= 0; i--)
            if (info.Properties[i].AttributeProvider is not FieldInfo) info.Properties.RemoveAt(i);
    }

    static string FullPath(string filePath) => Path.Combine(Application.persistentDataPath, filePath);

    static JsonObject Read(string filePath)
    {
        string path = FullPath(filePath);
        if (!File.Exists(path)) return new JsonObject();
        return JsonNode.Parse(File.ReadAllText(path)) as JsonObject ?? new JsonObject();
    }

    static void Write(string filePath, JsonObject data)
    {
        string path = FullPath(filePath);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, data.ToJsonString(options));
    }

    public static void Save<T>(string key, T value, string filePath)
    {
        JsonObject data = Read(filePath);
        data[key] = JsonSerializer.SerializeToNode(value, options);
        Write(filePath, data);
    }

    /// <summary>Throws KeyNotFoundException when the file or key is missing, as ES3 does.</summary>
    public static T Load<T>(string key, string filePath)
    {
        JsonObject data = Read(filePath);
        if (!data.TryGetPropertyValue(key, out JsonNode node))
            throw new KeyNotFoundException("ES3: key \"" + key + "\" not found in " + filePath);
        return node == null ? default : node.Deserialize<T>(options);
    }

    public static bool KeyExists(string key, string filePath) => Read(filePath).ContainsKey(key);

    public static void DeleteKey(string key, string filePath)
    {
        if (!File.Exists(FullPath(filePath))) return;
        JsonObject data = Read(filePath);
        if (data.Remove(key)) Write(filePath, data);
    }
}
