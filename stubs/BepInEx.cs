// Stand-in for the BepInEx mod loader: the plugin attribute, and the plugin base with its log and
// its config file, BepInEx/config/<GUID>.cfg under the working folder.
using System;
using System.IO;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx;

public class BepInPlugin : Attribute
{
    public BepInPlugin(string GUID, string Name, string Version)
    {
        this.GUID = GUID;
        this.Name = Name;
    }

    public string GUID { get; }
    public string Name { get; }
}

public class BaseUnityPlugin : MonoBehaviour
{
    protected BaseUnityPlugin()
    {
        var info = (BepInPlugin)Attribute.GetCustomAttribute(GetType(), typeof(BepInPlugin));
        Logger = new ManualLogSource(info.Name);
        Config = new ConfigFile(Path.Combine("BepInEx", "config", info.GUID + ".cfg"));
    }

    protected ManualLogSource Logger { get; }
    public ConfigFile Config { get; }
}

public class ManualLogSource
{
    private readonly string source;

    public ManualLogSource(string source) => this.source = source;

    public void LogInfo(object data) => Log("Info", data);
    public void LogWarning(object data) => Log("Warning", data);
    public void LogError(object data) => Log("Error", data);

    private void Log(string level, object data) => Console.WriteLine($"[{level,-7}:{source}] {data}");
}
