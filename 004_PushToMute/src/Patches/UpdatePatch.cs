/*
 * After each StartOfRound update, while push-to-talk is off, the voice chat module is muted
 * exactly while the VoiceButton action is held.
 */
using BepInEx.Logging;
using HarmonyLib;
using UnityEngine;
using UnityEngine.InputSystem;

namespace PushToMute.Patches
{
    [HarmonyPatch(typeof(StartOfRound),"Update")]
    internal class UpdatePatch
    {
        private static void Postfix(StartOfRound __instance)
        {
            // Skips frames where voiceChatModule is null.
            if (__instance.voiceChatModule != null)
            {
                if (!IngamePlayerSettings.Instance.settings.pushToTalk)
                {
                     __instance.voiceChatModule.IsMuted = IngamePlayerSettings.Instance.playerInput.actions.FindAction("VoiceButton").IsPressed();
                }
            }
               
        }
    }
}
