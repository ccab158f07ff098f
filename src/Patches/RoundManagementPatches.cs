/*
 * Places a cards prefab at a fixed world pose when a level with ID 0 is generated, and removes it
 * when the game ends.
 */
using GokuBracken.AssetManagement;
using HarmonyLib;
using UnityEngine;

namespace GokuBracken.Patches;

[HarmonyPatch]
internal class RoundManagementPatches
{
    private static Transform CardObject { get; set; }

    [HarmonyPatch(typeof(RoundManager), "GenerateNewLevelClientRpc")]
    [HarmonyPostfix]
    public static void GameStart(RoundManager __instance, int randomSeed, int levelID)
    {
        if (levelID != 0)
            return;

        // Created once and reused; after GameEnd destroys it, Unity's null check turns true, so
        // the next start makes a new one.
        if (CardObject == null)
            CardObject = GameObject.Instantiate(Assets.CardsPrefab).transform;

        CardObject.position = new(-37, 0.94f, -40.84f);
        CardObject.rotation = Quaternion.Euler(new(0, 196, 0));
        CardObject.localScale = new(0.15f, 0.15f, 0.15f);
    }

    [HarmonyPatch(typeof(StartOfRound), "EndOfGame")]
    [HarmonyPostfix]
    public static void GameEnd(StartOfRound __instance)
    {
        if (CardObject != null)
            GameObject.Destroy(CardObject.gameObject);
    }
}
