/*
 * Reskins each bracken after its Start: the original model's renderers are hidden, the Goku and
 * eye prefabs are parented to it, its sounds and scan label are swapped as configured, and a
 * PowerLevelController is attached to its scan node. On death the eyes are removed, the model is
 * tipped over and an optional sound is spawned.
 */
using GokuBracken.AssetManagement;
using GokuBracken.Scripts;
using HarmonyLib;
using UnityEngine;

namespace GokuBracken.Patches;

[HarmonyPatch]
internal class EnemyPatches
{
    [HarmonyPatch(typeof(FlowermanAI), "Start")]
    [HarmonyPostfix]
    public static void CreateGokuModel(FlowermanAI __instance)
    {
        foreach (var renderer in __instance.transform.Find("FlowermanModel").GetComponentsInChildren<Renderer>())
            renderer.enabled = false;

        var goku = GameObject.Instantiate(Assets.GokuPrefab, __instance.gameObject.transform);
        goku.name = "GokuModel";

        var eyes = GameObject.Instantiate(Assets.GokuEyesPrefab, __instance.gameObject.transform);
        eyes.transform.localPosition = new Vector3(0, 2.7f, 0);
        eyes.name = "GokuEyes";

        // Config values are read at each spawn, not cached.
        if (GokuBrackenBase.UseMusic.Value)
            __instance.creatureAngerVoice.clip = Assets.UltraInstinctTheme;

        if (GokuBrackenBase.UseVoicelines.Value)
        {
            __instance.crackNeckSFX = Assets.GokuVoiceline;
            __instance.crackNeckAudio.clip = Assets.GokuVoiceline;
        }

        var scanNode = __instance.transform.Find("ScanNode");
        var scanNodeProperties = scanNode.GetComponent<ScanNodeProperties>();
        scanNodeProperties.headerText = "Son Goku";

        var powerLevelController = scanNode.gameObject.AddComponent<PowerLevelController>();
        powerLevelController.FlowermanAI = __instance;
        powerLevelController.ScanNode = scanNodeProperties;
    }

    [HarmonyPatch(typeof(FlowermanAI), "KillEnemy")]
    [HarmonyPostfix]
    public static void CleanUpGoku(FlowermanAI __instance)
    {
        // Relies on the children named by CreateGokuModel; the eyes are removed while the model
        // stays.
        GameObject.Destroy(__instance.transform.Find("GokuEyes").gameObject);
        var model = __instance.transform.Find("GokuModel");

        var eulers = model.rotation.eulerAngles;
        // Forces the pitch to -90 degrees and keeps yaw and roll, laying the model over.
        model.rotation = Quaternion.Euler(-90, eulers.y, eulers.z);

        if (GokuBrackenBase.UseDeathSound.Value)
            GameObject.Destroy(GameObject.Instantiate(Assets.SoundContainer, model), 40);
    }
}
