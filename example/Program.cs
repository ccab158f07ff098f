/*
 * Reads an optional level ID from the first argument, defaulting to 0, then walks the mod's jobs
 * in order and prints what each left behind: terminal entries, the level's cards, the spawned
 * bracken, its power level while lurking and chasing, its death and the end of the game. The
 * plugin is loaded first, before any game object is made. The frame loop's clock and the engine's
 * object lists are static, so each step sees what earlier steps created or destroyed.
 */
using System;
using System.Linq;
using Example;
using GokuBracken.Scripts;
using UnityEngine;

// Loads the plugin as the loader does, then drives the game's objects through each of the mod's jobs.
int levelID = args.Length > 0 ? int.Parse(args[0]) : 0;
Host.LoadPlugin();

var terminal = Host.StartTerminal();
var file = terminal.enemyFiles[1];
Console.WriteLine($"Terminal: enemy file 1 \"{file.creatureName}\", video {file.displayVideo?.name}, "
    + $"keyword 36 \"{terminal.terminalNodes.allKeywords[36].word}\"");

Host.PlayRound(levelID);
// Find skips inactive and destroyed objects, so this is null on a level without cards.
var cards = GameObject.Find("cards(Clone)")?.transform;
Console.WriteLine($"Level {levelID}: " + (cards == null ? "no cards"
    : $"cards at {cards.position}, turned {cards.rotation.eulerAngles.y}, scale {cards.localScale}"));

var bracken = Host.SpawnBracken();
var root = bracken.transform;
var scanNode = root.Find("ScanNode").GetComponent<ScanNodeProperties>();
Console.WriteLine($"Spawned: own model shown {root.Find("FlowermanModel").GetComponent<Renderer>().enabled}, "
    + $"{root.Find("GokuModel")?.gameObject.name}, GokuEyes at {root.Find("GokuEyes")?.localPosition}, "
    + $"anger clip {bracken.creatureAngerVoice.clip.name}, kill clip {bracken.crackNeckSFX.name} "
    + $"and {bracken.crackNeckAudio.clip.name}, scan header \"{scanNode.headerText}\"");

var controller = scanNode.GetComponent<PowerLevelController>();
// At 60 frames a second this runs about 180 frames of Start and Update.
MonoBehaviour.RunFrames(3);
Console.WriteLine($"Lurking 3 s: power level {controller.PowerLevel}, \"{scanNode.subText}\"");
bracken.movingTowardsTargetPlayer = true;
MonoBehaviour.RunFrames(8);
Console.WriteLine($"Chasing 8 s: power level {controller.PowerLevel}, \"{scanNode.subText}\"");

// The bracken has turned to face the player when it dies.
var model = root.Find("GokuModel");
model.rotation = Quaternion.Euler(0, 120, 0);
// Kill turns the model to lie down, removes the eyes and adds a sound container under the model.
bracken.KillEnemy();
Console.WriteLine($"Killed: eyes {(root.Find("GokuEyes") == null ? "gone" : "there")}, model turned to "
    + $"{model.rotation.eulerAngles}, death sound {model.Find("soundContainer(Clone)") != null}");
// The sound container is gone by now, since it lasts 40 seconds after the kill.
MonoBehaviour.RunFrames(40.5f);
Console.WriteLine($"40.5 s later: death sound {model.Find("soundContainer(Clone)") != null}");

// Cards destroyed by the game's end compare equal to null, so Find passes over them.
Host.EndGame();
Console.WriteLine($"Game over: cards {(GameObject.Find("cards(Clone)") == null ? "gone" : "there")}");
