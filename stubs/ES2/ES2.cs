// Replacement for the Easy Save 2 plugin: each id is a JSON file of that name under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
    static string PathOf(string id)
    {
        return Path.Combine(Application.persistentDataPath, id);
    }

    public static void Save<T>(T value, string id)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(PathOf(id), JsonSerializer.Serialize(value));
    }

    public static T Load<T>(string id)
    {
        return JsonSerializer.Deserialize<T>(File.ReadAllText(PathOf(id)));
    }

    public static Dictionary<K, V> LoadDictionary<K, V>(string id)
    {
        return Load<Dictionary<K, V>>(id);
    }

    public static bool Exists(string id)
    {
        return File.Exists(PathOf(id));
    }
}
