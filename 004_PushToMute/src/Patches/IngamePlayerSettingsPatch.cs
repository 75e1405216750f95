/*
 * After the game sets or refreshes the voice mode option, these postfixes relabel it as push to
 * mute whenever push-to-talk is off.
 */
using HarmonyLib;

namespace PushToMute.Patches
{
    [HarmonyPatch(typeof(IngamePlayerSettings))]
    internal class InGamePlayerSettingsPatch
    {
        [HarmonyPatch("SetMicPushToTalk")]
        [HarmonyPostfix]
        private static void SetMicPushToTalkPatch(IngamePlayerSettings __instance)
        {
            // Reads unsavedSettings here but settings in the postfix below; when pushToTalk is
            // true the text left by the original method stands.
            if (!__instance.unsavedSettings.pushToTalk)
            {
                __instance.SetSettingsOptionsText(SettingsOptionType.VoiceMode, "MODE: Push to mute");
                return;
            }
        }

        [HarmonyPatch("UpdateMicPushToTalkButton")]
        [HarmonyPostfix]
        private static void UpdateMicPushToTalkButtonPatch(IngamePlayerSettings __instance)
        {
            if (!__instance.settings.pushToTalk)
            {
                __instance.SetSettingsOptionsText(SettingsOptionType.VoiceMode, "MODE: Push to mute");
                return;
            }
        }
    }
}
