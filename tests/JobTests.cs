using System;
using System.IO;
using Example;
using GokuBracken;
using GokuBracken.AssetManagement;
using GokuBracken.Scripts;
using UnityEngine;
using Xunit;

// The engine's objects and the plugin are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

public class JobTests
{
    // The plugin is loaded once, as the example loads it, from a working folder without a config.
    static JobTests()
    {
        // Without a config file, every setting is written with its default; a leftover file could
        // hold False values that would be read instead.
        if (Directory.Exists("BepInEx"))
            Directory.Delete("BepInEx", true);
        Host.LoadPlugin();
    }

    [Fact]
    public void LoadWritesTheSettingsAndLoadsTheBundleOnce()
    {
        var config = File.ReadAllText($"BepInEx/config/{PluginInfo.GUID}.cfg");
        // The ini writer puts each key as "key = value", and a bool default prints as True.
        Assert.Contains("Use Goku Voicelines = True", config);
        Assert.Contains("Use UI Music = True", config);
        Assert.Contains("Use Death Sound = True", config);
        // A loaded asset is named after its file, so the prefab from the placeholder bundle is
        // "cards".
        Assert.Equal("cards", Assets.CardsPrefab.name);

        var bundle = Assets.AssetBundle;
        var console = Console.Out;
        var log = new StringWriter();
        // The plugin's log writes to the console, so capturing Console.Out catches the warning
        // from a second load.
        Console.SetOut(log);
        Assets.PopulateAssets();
        Console.SetOut(console);
        Assert.Contains($"[Warning:{PluginInfo.NAME}] Attempted to load", log.ToString());
        // The second load warns and keeps the bundle that was already loaded.
        Assert.Same(bundle, Assets.AssetBundle);
    }

    [Fact]
    public void GokuTakesTheBrackensPlace()
    {
        var bracken = Host.SpawnBracken();
        var scanNode = bracken.transform.Find("ScanNode");

        Assert.False(bracken.transform.Find("FlowermanModel").GetComponent<Renderer>().enabled);
        Assert.NotNull(bracken.transform.Find("GokuModel"));
        Assert.Equal(new Vector3(0, 2.7f, 0), bracken.transform.Find("GokuEyes").localPosition);
        // Same checks for the bundle's own objects, not just clips with matching names.
        Assert.Same(Assets.UltraInstinctTheme, bracken.creatureAngerVoice.clip);
        Assert.Same(Assets.GokuVoiceline, bracken.crackNeckSFX);
        Assert.Same(Assets.GokuVoiceline, bracken.crackNeckAudio.clip);
        Assert.Equal("Son Goku", scanNode.GetComponent<ScanNodeProperties>().headerText);
        Assert.NotNull(scanNode.GetComponent<PowerLevelController>());
    }

    [Fact]
    public void PowerLevelRisesWhileChasingAndShowsOnTheScanNode()
    {
        var bracken = Host.SpawnBracken();
        var scanNode = bracken.transform.Find("ScanNode").GetComponent<ScanNodeProperties>();
        var controller = scanNode.GetComponent<PowerLevelController>();

        MonoBehaviour.RunFrames(3);
        Assert.InRange(controller.PowerLevel, 4950, 5040);
        bracken.movingTowardsTargetPlayer = true;
        MonoBehaviour.RunFrames(8);
        Assert.InRange(controller.PowerLevel, 8960, 9051);
        // The scan node text is "Power Level: " followed by the number, which must fall in the
        // same range as the controller's value.
        Assert.InRange(int.Parse(scanNode.subText.Replace("Power Level: ", "")), 8960, 9051);
    }

    [Fact]
    public void DeathLaysGokuDownAndTheSoundGoesAfter40Seconds()
    {
        var bracken = Host.SpawnBracken();
        var model = bracken.transform.Find("GokuModel");
        // A z of 10 shows that the kill keeps y and z and sets only x.
        model.rotation = Quaternion.Euler(0, 120, 10);

        bracken.KillEnemy();
        Assert.Null(bracken.transform.Find("GokuEyes"));
        Assert.Equal(new Vector3(270, 120, 10), model.rotation.eulerAngles);
        // 39.9 s and then 0.2 s more bracket the container's 40-second lifetime.
        MonoBehaviour.RunFrames(39.9f);
        Assert.NotNull(model.Find("soundContainer(Clone)"));
        MonoBehaviour.RunFrames(0.2f);
        Assert.Null(model.Find("soundContainer(Clone)"));
    }

    [Fact]
    public void TerminalListsSonGoku()
    {
        var terminal = Host.StartTerminal();

        Assert.Equal("Son Goku", terminal.enemyFiles[1].creatureName);
        Assert.StartsWith("Hey, you!", terminal.enemyFiles[1].displayText);
        Assert.Same(Assets.GokuLog, terminal.enemyFiles[1].displayVideo);
        // Host's terminal has 3 enemy files and 40 keywords; the mod fills file 1 and keyword 36.
        Assert.Equal("son goku", terminal.terminalNodes.allKeywords[36].word);
    }

    [Fact]
    public void CardsStandOnLevelZeroOnlyUntilTheGameEnds()
    {
        // Clears any cards left by an earlier test, since a round on level 0 reuses the cards that
        // already stand.
        Host.EndGame();
        Host.PlayRound(3);
        Assert.Null(GameObject.Find("cards(Clone)"));

        Host.PlayRound(0);
        var cards = GameObject.Find("cards(Clone)");
        // Moving the cards to the origin shows that the next round puts the same object back in
        // its place.
        cards.transform.position = new Vector3(0, 0, 0);
        Host.PlayRound(0);
        Assert.Same(cards, GameObject.Find("cards(Clone)"));
        Assert.Equal(new Vector3(-37, 0.94f, -40.84f), cards.transform.position);
        Assert.Equal(196, cards.transform.rotation.eulerAngles.y);
        Assert.Equal(new Vector3(0.15f, 0.15f, 0.15f), cards.transform.localScale);

        Host.EndGame();
        // The engine's == treats a destroyed object as null; Assert.Null would check the
        // reference, which is not null.
        Assert.True(cards == null);
        Host.PlayRound(0);
        Assert.NotSame(cards, GameObject.Find("cards(Clone)"));
    }

    [Fact]
    public void SettingsTurnedOffKeepTheBrackensOwnSounds()
    {
        // The entries are static and shared by every test, so all three are switched off together.
        GokuBrackenBase.UseMusic.Value = GokuBrackenBase.UseVoicelines.Value = GokuBrackenBase.UseDeathSound.Value = false;
        try
        {
            var bracken = Host.SpawnBracken();
            Assert.Equal("anger", bracken.creatureAngerVoice.clip.name);
            Assert.Equal("crackNeck", bracken.crackNeckSFX.name);
            Assert.Equal("crackNeck", bracken.crackNeckAudio.clip.name);

            bracken.KillEnemy();
            Assert.Null(bracken.transform.Find("GokuModel").Find("soundContainer(Clone)"));
        }
        finally
        {
            // Restored in finally so later tests see the defaults even if an assertion fails.
            GokuBrackenBase.UseMusic.Value = GokuBrackenBase.UseVoicelines.Value = GokuBrackenBase.UseDeathSound.Value = true;
        }
    }
}
