// Stand-in for Easy Save 3 (ES3), a paid Unity asset that no registry serves: a small working replacement.
// Keys and values really go to one save file, as JSON, in the folder that ES3.folder names
// (the ES3_FOLDER environment variable, else DiasDeLoja in the user's local application data).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public static class ES3
{
    public static string folder = Environment.GetEnvironmentVariable("ES3_FOLDER")
        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DiasDeLoja");

    static string Arquivo => Path.Combine(folder, "SaveFile.es3");

    static Dictionary<string, JsonElement> Ler() => FileExists()
        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Arquivo))
        : new Dictionary<string, JsonElement>();

    public static void Save<T>(string key, T value)
    {
        var dados = Ler();
        dados[key] = JsonSerializer.SerializeToElement(value);
        Directory.CreateDirectory(folder);
        File.WriteAllText(Arquivo, JsonSerializer.Serialize(dados));
    }

    public static T Load<T>(string key) => Ler().TryGetValue(key, out var v)
        ? v.Deserialize<T>()
        : throw new KeyNotFoundException("Key \"" + key + "\" was not found in " + Arquivo);

    public static bool KeyExists(string key) => Ler().ContainsKey(key);

    public static bool FileExists() => File.Exists(Arquivo);
}
