/*
 * After the terminal's Awake, rewrites the enemy file at index 1 with a Goku name, text and video,
 * and renames the keyword at index 36.
 */
using GokuBracken.AssetManagement;
using HarmonyLib;
using UnityEngine;

namespace GokuBracken.Patches;

[HarmonyPatch]
internal class TerminalPatches
{
    [HarmonyPatch(typeof(Terminal), "Awake")]
    [HarmonyPostfix]
    public static void EditTerminal(Terminal __instance)
    {
        __instance.enemyFiles[1].creatureName = "Son Goku";
        __instance.enemyFiles[1].displayText = "Hey, you!\nI think it's about time I got a chance to fight.\n";
        __instance.enemyFiles[1].displayVideo = Assets.GokuLog;

        __instance.terminalNodes.allKeywords[36].word = "son goku";
    }
}
