/*
 * Plugin entry point: on startup it registers a single instance, binds three sound toggles in the
 * config file, loads the embedded asset bundle and applies the Harmony patch classes. The static
 * log helpers go through the registered instance's logger, so they only work once Awake has set
 * it.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;

namespace GokuBracken;

[BepInPlugin(PluginInfo.GUID, PluginInfo.NAME, PluginInfo.VERSION)]
public class GokuBrackenBase : BaseUnityPlugin
{
    private readonly Harmony Harmony = new(PluginInfo.GUID);

    private static GokuBrackenBase _instance;
    internal static GokuBrackenBase Instance
    {
        get => _instance;
        // Only the first assignment is kept; any later instance passed in is destroyed.
        set
        {
            if (_instance == null)
                _instance = value;
            else
                Destroy(value);
        }
    }

    public static ConfigEntry<bool> UseVoicelines { get; private set; }
    public static ConfigEntry<bool> UseMusic { get; private set; }
    public static ConfigEntry<bool> UseDeathSound { get; private set; }

    private void Awake()
    {
        // Set first, since PopulateAssets may log a warning through the static helpers that read
        // Instance.
        Instance = this;

        UseVoicelines = Config.Bind("Sound", "Use Goku Voicelines", true, "Controls whether or not to replace the bracken's kill sound with Goku voicelines");
        UseMusic = Config.Bind("Sound", "Use UI Music", true, "Controls whether or not to replace the bracken's agressive sound with the Ultra Instinct theme");
        UseDeathSound = Config.Bind("Sound", "Use Death Sound", true, "Controls whether or not to play a sound on the bracken's death");

        // Config and assets are ready before patching, because the patch hooks read these entries
        // and asset properties when they run.
        Logger.LogInfo("Loading asset bundle...");
        AssetManagement.Assets.PopulateAssets();

        Logger.LogInfo("Hey it's me! Goku!");
        Logger.LogInfo("Your files look pretty strong! I'm gonna patch them!");

        Harmony.PatchAll(typeof(GokuBrackenBase));
        Harmony.PatchAll(typeof(Patches.EnemyPatches));
        Harmony.PatchAll(typeof(Patches.TerminalPatches));
        Harmony.PatchAll(typeof(Patches.RoundManagementPatches));
    }

    internal static void LogInfo(object message) => Instance.Logger.LogInfo(message);
    internal static void LogWarning(object message) => Instance.Logger.LogWarning(message);
    internal static void LogError(object message) => Instance.Logger.LogError(message);
}
