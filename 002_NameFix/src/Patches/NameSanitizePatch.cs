/*
 * Swaps the NoPunctuation methods of PlayerControllerB, GameNetworkManager and StartOfRound for
 * NameFix.NoPunctuation, so all three filter the same way.
 */
using GameNetcodeStuff;
using HarmonyLib;

namespace NameFix.Patches
{
    [HarmonyPatch]
    internal static class NameSanitizePatch
    {
        /// <summary>
        /// Harmony fills __result with the return value and binds input by matching the original
        /// parameter's name.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch(typeof(PlayerControllerB), nameof(PlayerControllerB.NoPunctuation))]
        public static bool PlayerControllerBPrefix(
			ref string __result,
			string input)
		{
			__result = NameFix.NoPunctuation(input);
			// Returning false skips the game's original method, so callers get the value set
			// above.
			return false;
		}

        [HarmonyPrefix]
        [HarmonyPatch(typeof(GameNetworkManager), nameof(GameNetworkManager.NoPunctuation))]
        public static bool GameNetworkManagerPrefix(
            ref string __result,
            string input)
        {
            __result = NameFix.NoPunctuation(input);
            return false;
        }

        [HarmonyPrefix]
        [HarmonyPatch(typeof(StartOfRound), nameof(StartOfRound.NoPunctuation))]
        public static bool StartOfRoundPrefix(
			ref string __result,
			string input)
		{
			__result = NameFix.NoPunctuation(input);
			return false;
		}
	}
}
