/*
 * Constants shared by the plugin attribute, the Harmony ID and the asset bundle resource path.
 */
namespace GokuBracken;

public static class PluginInfo
{
    public const string GUID = "Lanbelor.GokuBracken";
    public const string NAME = "Goku Bracken";
    public const string VERSION = "1.4.0";
    public const string ASSET_BUNDLE_NAME = "gokubracken";
}
