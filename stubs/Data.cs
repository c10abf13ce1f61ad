// Stand-in for the Unity engine: JsonUtility, PlayerPrefs (kept in a file under the data path) and
// scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using StandIn;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            var text = new StringBuilder();
            Write(text, obj, obj.GetType(), 0);
            return text.ToString();
        }

        public static T FromJson<T>(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return (T)Read(document.RootElement, typeof(T));
            }
        }

        static void Write(StringBuilder text, object value, Type type, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type) && depth > 0)
            {
                var o = value as Object;
                text.Append("{\"instanceID\":").Append(o != null ? o.GetInstanceID() : 0).Append('}');
            }
            else if (type == typeof(string)) text.Append(JsonSerializer.Serialize((string)value ?? ""));
            else if (type == typeof(bool)) text.Append((bool)value ? "true" : "false");
            else if (type.IsEnum) text.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
            else if (type == typeof(float)) text.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
            else if (type.IsPrimitive || type == typeof(decimal)) text.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            else if (Serialization.ElementType(type) is Type element)
            {
                text.Append('[');
                int i = 0;
                foreach (object item in (IEnumerable)value ?? Array.Empty<object>())
                {
                    if (i++ > 0) text.Append(',');
                    Write(text, item, element, depth + 1);
                }
                text.Append(']');
            }
            else
            {
                if (value == null) value = Activator.CreateInstance(type);
                text.Append('{');
                int i = 0;
                foreach (var field in Serialization.Fields(type))
                {
                    if (i++ > 0) text.Append(',');
                    text.Append('"').Append(field.Name).Append("\":");
                    Write(text, field.GetValue(value), field.FieldType, depth + 1);
                }
                text.Append('}');
            }
        }

        static object Read(JsonElement json, Type type)
        {
            if (typeof(Object).IsAssignableFrom(type)) return null;
            if (type == typeof(string)) return json.ValueKind == JsonValueKind.String ? json.GetString() : "";
            if (type == typeof(bool)) return json.ValueKind == JsonValueKind.True;
            if (type.IsEnum) return Enum.ToObject(type, json.GetInt64());
            if (type.IsPrimitive) return Convert.ChangeType(json.GetDouble(), type, CultureInfo.InvariantCulture);
            if (Serialization.ElementType(type) is Type element)
            {
                var items = json.ValueKind == JsonValueKind.Array ? json.EnumerateArray().Select(e => Read(e, element)).ToList() : new List<object>();
                return Serialization.MakeCollection(type, element, items);
            }
            object result = Activator.CreateInstance(type);
            if (json.ValueKind != JsonValueKind.Object) return result;
            foreach (var field in Serialization.Fields(type))
            {
                if (json.TryGetProperty(field.Name, out JsonElement property)) field.SetValue(result, Read(property, field.FieldType));
            }
            return result;
        }
    }

    public static class PlayerPrefs
    {
        static string FilePath { get { return Path.Combine(Application.dataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Load()
        {
            return File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        }

        static void Store(string key, string value)
        {
            var prefs = Load();
            prefs[key] = value;
            Directory.CreateDirectory(Application.dataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
        }

        public static bool HasKey(string key) { return Load().ContainsKey(key); }
        public static string GetString(string key, string defaultValue = "") { return Load().TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Store(key, value); }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Load().TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }

        public static void SetFloat(string key, float value) { Store(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void Save() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName }; }

        // Takes effect at the start of the next frame.
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.RequestScene(sceneName); }
    }
}
