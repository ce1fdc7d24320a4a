// Working replacement for Easy Save 2 (the asset can't be had here): tagged values kept as "tag=value" lines in a
// real file in Application.persistentDataPath, addressed as "file?tag=name".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class ES2
{
    static int savedFrame = -1;

    static string PathOf(string file) => Path.Combine(Application.persistentDataPath, file);

    static void Split(string address, out string file, out string tag)
    {
        int q = address.IndexOf("?tag=", StringComparison.Ordinal);
        file = q < 0 ? address : address.Substring(0, q);
        tag = q < 0 ? "" : address.Substring(q + 5);
    }

    // Each file is read once; later loads and saves work on the values kept here.
    static readonly Dictionary<string, Dictionary<string, string>> files = new Dictionary<string, Dictionary<string, string>>();

    static Dictionary<string, string> Read(string file)
    {
        if (files.TryGetValue(file, out var values)) return values;
        files[file] = values = new Dictionary<string, string>();
        if (File.Exists(PathOf(file)))
            foreach (var line in File.ReadAllLines(PathOf(file)))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
        return values;
    }

    /// <summary>
    /// Given "file?tag=name", this stub looks for a file with that whole name, unlike Easy Save 2,
    /// whose Exists also checks the tag.
    /// </summary>
    public static bool Exists(string file) => File.Exists(PathOf(file));

    public static void Save<T>(T value, string address)
    {
        Split(address, out var file, out var tag);
        var values = Read(file);
        values[tag] = Convert.ToString(value, CultureInfo.InvariantCulture);
        var lines = new List<string>();
        foreach (var kv in values) lines.Add(kv.Key + "=" + kv.Value);
        File.WriteAllLines(PathOf(file), lines);
        if (savedFrame != Engine.Frame) { savedFrame = Engine.Frame; Engine.Event("save " + file); }
    }

    public static T Load<T>(string address)
    {
        Split(address, out var file, out var tag);
        if (!Read(file).TryGetValue(tag, out var text)) throw new InvalidOperationException("ES2: no tag " + tag + " in " + file);
        return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
    }
}
