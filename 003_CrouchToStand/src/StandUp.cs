using BepInEx;
using HarmonyLib;
using GameNetcodeStuff;
using UnityEngine;
using System.Collections;

namespace CrouchToStand
{
    [BepInPlugin("Beltezo.CrouchToStand", "CrouchToStand", "1.0.0")]
    public class StandUp : BaseUnityPlugin
    {
        private static Harmony _harmony;

        private void Awake()
        {
            // Patching happens once, when Unity calls Awake on the plugin.
            _harmony = new Harmony("Beltezo.CrouchToStand");
            _harmony.PatchAll();
        }

        [HarmonyPatch(typeof(PlayerControllerB), "Jump_performed")]
        private class JumpPerformedPatch
        {
            /// <summary>
            /// Prefix runs before the game's Jump_performed and never skips it, since it returns
            /// void.
            /// </summary>
            private static void Prefix(PlayerControllerB __instance)
            {
                // The plugin launches the coroutine on the player's GameObject
                __instance.StartCoroutine(PerformDelayedAction(__instance));
            }
        }

        /// <summary>
        /// Runs one frame after the jump input, so the game's own jump handling for that frame
        /// finishes first; the crouch is ended only if the player is still crouching then.
        /// </summary>
        private static IEnumerator PerformDelayedAction(PlayerControllerB instance)
        {
            // Wait for the next Frame
            yield return null;

            // Check if the player is still crouching after the frame is over
            if (!instance.isCrouching)
                yield break;
            // Uncrouch after one frame
            instance.Crouch(false);
        }
    }
}
