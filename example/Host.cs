using System.Linq;
using GokuBracken;
using UnityEngine;

namespace Example;

// What the loader and the game do to reach the mod; the tests go through it too.
public static class Host
{
    // The loader adds the plugin to a GameObject of its own, which runs the plugin's Awake.
    public static GokuBrackenBase LoadPlugin() => new GameObject("BepInEx_Manager").AddComponent<GokuBrackenBase>();

    // The game fills the terminal's enemy files and keywords before its Awake runs.
    public static Terminal StartTerminal()
    {
        var gameObject = new GameObject("Terminal");
        gameObject.SetActive(false);
        var terminal = gameObject.AddComponent<Terminal>();
        terminal.enemyFiles.AddRange(Enumerable.Range(0, 3).Select(i => new TerminalNode()));
        terminal.terminalNodes.allKeywords = Enumerable.Range(0, 40).Select(i => new TerminalKeyword()).ToArray();
        gameObject.SetActive(true);
        return terminal;
    }

    public static void PlayRound(int levelID) =>
        new GameObject("RoundManager").AddComponent<RoundManager>().GenerateNewLevelClientRpc(1, levelID);

    public static void EndGame() => new GameObject("StartOfRound").AddComponent<StartOfRound>().EndOfGame();

    // A bracken with its own model, scan node and sounds, and the first frame, which runs its Start.
    public static FlowermanAI SpawnBracken()
    {
        var bracken = new GameObject("Flowerman");
        var model = new GameObject("FlowermanModel");
        model.AddComponent<Renderer>();
        model.transform.SetParent(bracken.transform);
        var scanNode = new GameObject("ScanNode");
        scanNode.AddComponent<ScanNodeProperties>();
        scanNode.transform.SetParent(bracken.transform);

        var flowerman = bracken.AddComponent<FlowermanAI>();
        flowerman.creatureAngerVoice = bracken.AddComponent<AudioSource>();
        flowerman.creatureAngerVoice.clip = new AudioClip { name = "anger" };
        flowerman.crackNeckSFX = new AudioClip { name = "crackNeck" };
        flowerman.crackNeckAudio = bracken.AddComponent<AudioSource>();
        flowerman.crackNeckAudio.clip = flowerman.crackNeckSFX;
        MonoBehaviour.RunFrames(Time.deltaTime);
        return flowerman;
    }
}
