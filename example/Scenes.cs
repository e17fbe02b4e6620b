using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// What the inspector and the scene files do in Unity: each builder creates its scene's objects
/// and wires their fields. Art is blank placeholder objects; sounds are placeholder clips.
/// </summary>
public static partial class Scenes
{
    public static GameObject Obj(string name, Transform parent = null, Vector3 localPosition = default)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            g.transform.SetParent(parent, false);
        }
        g.transform.localPosition = localPosition;
        return g;
    }

    public static T Add<T>(string name, Transform parent = null, Vector3 localPosition = default) where T : Component
    {
        return Obj(name, parent, localPosition).AddComponent<T>();
    }

    public static RectTransform Ui(string name, Transform parent, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name, typeof(RectTransform));
        g.transform.SetParent(parent, false);
        RectTransform rt = (RectTransform)g.transform;
        rt.anchoredPosition3D = new Vector3(x, y, 0);
        return rt;
    }

    public static TextMeshProUGUI Text(string name, Transform parent, string text = "", float x = 0, float y = 0)
    {
        TextMeshProUGUI t = Ui(name, parent, x, y).gameObject.AddComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    public static Image Img(string name, Transform parent, float x = 0, float y = 0)
    {
        return Ui(name, parent, x, y).gameObject.AddComponent<Image>();
    }

    /// <summary>
    /// A blank placeholder asset (clip, sprite, material, texture) of that name.
    /// </summary>
    public static T Asset<T>(string name) where T : UnityEngine.Object, new()
    {
        T a = new T();
        a.name = name;
        return a;
    }

    public static AudioClip[] Clips(string name, int count)
    {
        AudioClip[] clips = new AudioClip[count];
        for (int i = 0; i < count; i++)
        {
            clips[i] = Asset<AudioClip>(name + i);
        }
        return clips;
    }

    /// <summary>
    /// Reads data/NAME.json, an array of objects, into assets the way Unity deserialises them: each
    /// property sets the serialized field of that name; a GameObject field gets a blank placeholder
    /// named after the value.
    /// </summary>
    public static List<T> LoadAssets<T>(string file) where T : ScriptableObject
    {
        var assets = new List<T>();
        string path = Path.Combine(AppContext.BaseDirectory, "data", file + ".json");
        using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path));
        foreach (JsonElement e in doc.RootElement.EnumerateArray())
        {
            T asset = ScriptableObject.CreateInstance<T>();
            foreach (JsonProperty p in e.EnumerateObject())
            {
                FieldInfo f = typeof(T).GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f.FieldType == typeof(GameObject))
                {
                    f.SetValue(asset, new GameObject(p.Value.GetString()));
                }
                else
                {
                    f.SetValue(asset, p.Value.Deserialize(f.FieldType));
                }
            }
            asset.name = typeof(T).Name + assets.Count;
            assets.Add(asset);
        }
        return assets;
    }
}
