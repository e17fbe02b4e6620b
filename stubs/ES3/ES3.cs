// Stand-in for Easy Save 3 (ES3): each save file is a readable JSON object of key -> value.
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using UnityEngine;

public static class ES3
{
    const string DefaultFile = "SaveFile.es3";

    static readonly JsonSerializerOptions options = new JsonSerializerOptions
    {
        WriteIndented = true,
        IncludeFields = true,
        IgnoreReadOnlyProperties = true,
        NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals
    };

    static string FullPath(string filePath)
    {
        return Path.Combine(Application.persistentDataPath, filePath);
    }

    static JsonObject Read(string path)
    {
        return JsonNode.Parse(File.ReadAllText(path)).AsObject();
    }

    public static void Save<T>(string key, T value, string filePath = DefaultFile)
    {
        string path = FullPath(filePath);
        JsonObject data = File.Exists(path) ? Read(path) : new JsonObject();
        data[key] = JsonSerializer.SerializeToNode(value, options);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, data.ToJsonString(options));
    }

    public static T Load<T>(string key, string filePath = DefaultFile)
    {
        JsonNode node = Read(FullPath(filePath))[key];
        // A key that is absent from the file gives default(T) here, whereas Easy Save's Load
        // without a default value throws.
        return node == null ? default : node.Deserialize<T>(options);
    }

    public static bool FileExists(string filePath = DefaultFile)
    {
        return File.Exists(FullPath(filePath));
    }

    public static void DeleteFile(string filePath = DefaultFile)
    {
        // Deleting a file that was never saved does nothing.
        if (FileExists(filePath))
        {
            File.Delete(FullPath(filePath));
        }
    }
}
