using System.Reflection;
using UnityEngine;
using Video = UnityEngine.Video;

namespace GokuBracken.AssetManagement;

// Handles loading all of the data for the mod
public static class Assets
{
    public static AssetBundle AssetBundle { get; private set; }

    public static GameObject GokuPrefab { get; private set; }
    public static GameObject GokuEyesPrefab { get; private set; }
    public static GameObject SoundContainer { get; private set; }

    public static AudioClip GokuVoiceline { get; private set; }
    public static AudioClip UltraInstinctTheme { get; private set; }
    public static Video.VideoClip GokuLog { get; private set; }

    public static GameObject CardsPrefab { get; private set; }

    // Returns the name of the currently executing assembly (this assembly)
    private static string GetAssemblyName() => Assembly.GetExecutingAssembly().FullName.Split(',')[0];

    // Populates all assets for the mod
    public static void PopulateAssets()
    {
        // Guards against loading twice, since Unity refuses to load the same bundle again while it
        // is loaded.
        if (AssetBundle != null)
        {
            GokuBrackenBase.LogWarning("Attempted to load the asset bundle but the bundle was not null!");
            return;
        }

        // The resource name is the assembly name, then the folder path, then the bundle name, e.g.
        // GokuBracken.AssetManagement.gokubracken when the assembly is named GokuBracken.
        string path = $"{GetAssemblyName()}.AssetManagement.{PluginInfo.ASSET_BUNDLE_NAME}";
        // The stream stays open, since the bundle reads its assets from it while it is loaded.
        AssetBundle = AssetBundle.LoadFromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(path));

        // Keys are full project paths inside the bundle, and a mismatched path yields null rather
        // than an error.
        GokuPrefab = AssetBundle.LoadAsset<GameObject>("Assets/Prefabs/goku.prefab");
        GokuEyesPrefab = AssetBundle.LoadAsset<GameObject>("Assets/Prefabs/gokuEyes.prefab");
        SoundContainer = AssetBundle.LoadAsset<GameObject>("Assets/Prefabs/soundContainer.prefab");

        GokuVoiceline = AssetBundle.LoadAsset<AudioClip>("Assets/SFX/heyitsme.mp3");
        UltraInstinctTheme = AssetBundle.LoadAsset<AudioClip>("Assets/SFX/UI.mp3");
        GokuLog = AssetBundle.LoadAsset<Video.VideoClip>("Assets/Videos/gokuLog.mp4");

        CardsPrefab = AssetBundle.LoadAsset<GameObject>("Assets/Prefabs/cards.prefab");
    }
}
