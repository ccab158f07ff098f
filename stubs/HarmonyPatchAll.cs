// Stand-in for PatchAll(Type), which the loader's own Harmony build has and Lib.Harmony lacks: it
// applies the patches of the one class.
using System;

namespace HarmonyLib;

public static class HarmonyPatchAll
{
    public static void PatchAll(this Harmony harmony, Type type) => harmony.CreateClassProcessor(type).Patch();
}
