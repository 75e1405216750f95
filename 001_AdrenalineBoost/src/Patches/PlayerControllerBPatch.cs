/*
 * Harmony postfix on PlayerControllerB.Update that adds stamina and scales movement speed while
 * the round's fear level is above 0.2, and otherwise resets speed to 5.
 */
using AdrenalineBoost;
using BepInEx.Configuration;
using GameNetcodeStuff;
using HarmonyLib;

namespace AdrenalineBoost.Patches
{
    [HarmonyPatch(typeof(PlayerControllerB))]
    internal class PlayerControllerBPatch
    {
        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        private static void adrenalineBoostPatch(ref float ___sprintMeter, ref float ___movementSpeed, ref StartOfRound ___playersManager)
        {
            if (___playersManager.fearLevel > 0.2f)
            {
                ___sprintMeter += 0.00011f * AdrenalineBoostBase.StaminaRegenFearFactor.Value;
                // For example, with fear 0.5 and factor 1, the speed is 5 × (0.5 × 0.18 + 1),
                // which is 5.45.
                ___movementSpeed = 5f * (___playersManager.fearLevel * (0.18f * AdrenalineBoostBase.MovementSpeedFearFactor.Value) + 1f);
            }
            else
            {
                ___movementSpeed = 5f;
            }
        }
    }
}
