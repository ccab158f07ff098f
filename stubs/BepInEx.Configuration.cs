// Stand-in for the BepInEx loader's config file and entries, read and written as an ini file.
using System;
using System.IO;
using IniParser;
using IniParser.Model;

namespace BepInEx.Configuration;

public class ConfigFile
{
    private readonly FileIniDataParser parser = new();
    private readonly string path;

    public ConfigFile(string path) => this.path = path;

    // A setting that the file holds is read from it; one that it lacks is written to it with its
    // default, under its description.
    public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
    {
        var data = File.Exists(path) ? parser.ReadFile(path) : new IniData();
        var stored = data[section][key];
        if (stored != null)
            return new() { Value = (T)Convert.ChangeType(stored, typeof(T)) };

        data[section][key] = defaultValue.ToString();
        data[section].GetKeyData(key).Comments.Add(description);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        parser.WriteFile(path, data);
        return new() { Value = defaultValue };
    }
}

public class ConfigEntry<T>
{
    public T Value { get; set; }
}
