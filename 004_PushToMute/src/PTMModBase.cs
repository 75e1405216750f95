/*
 * BepInEx plugin entry point: in Awake it records the first plugin instance, creates a log source
 * named by the GUID, applies the Harmony patches declared on the patch classes, then logs that
 * loading succeeded.
 */
using BepInEx;
using PushToMute.Patches;
using HarmonyLib;
using BepInEx.Logging;
using UnityEngine;

namespace PushToMute
{
    [BepInPlugin(modGUID, modName, modVersion)]
    public class PTMModBase : BaseUnityPlugin
    {
        private const string modGUID = "Zalrinor.PushToMute";
        private const string modName = "PushToMute";
        private const string modVersion = "1.0.0";

        /// <summary>
        /// Harmony patcher keyed by the plugin GUID; each PatchAll call in Awake goes through it.
        /// </summary>
        private readonly Harmony harmony = new Harmony(modGUID);

        private static PTMModBase Instance;

        internal ManualLogSource mls;

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }

            // Set up logger
            mls = BepInEx.Logging.Logger.CreateLogSource(modGUID);

            // Apply patches
            harmony.PatchAll(typeof(PTMModBase));
            harmony.PatchAll(typeof(UpdatePatch));
            harmony.PatchAll(typeof(InGamePlayerSettingsPatch));
            mls.LogInfo("Push To Mute successfully loaded!");
        }
    }
}
