/*
 * A BepInEx plugin entry point that, in Awake, binds two float settings in the "General" section,
 * each defaulting to 1 and limited to 0.1–5, and keeps them in static fields. Those fields are
 * read directly by the PlayerControllerB postfix on every Update. Awake then keeps the first
 * instance, creates a log source and applies the patch class, so the settings exist before any
 * patched code runs.
 */
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using GameNetcodeStuff;
using HarmonyLib;
using UnityEngine;

namespace AdrenalineBoost
{
    [BepInPlugin(modGUID, modName, modVersion)]
    public class AdrenalineBoostBase : BaseUnityPlugin
    {
        private const string modGUID = "SyriTro.AdrenalineBoost";

        private const string modName = "AdrenalineBoost";

        private const string modVersion = "1.0.0.0";

        private readonly Harmony harmony = new Harmony(modGUID);

        private static AdrenalineBoostBase Instance;

        internal ManualLogSource mls;

        public static string MovementSpeedFearFactorKey = "Movement Speed Fear Factor";

        public static string StaminaRegenFearFactorKey = "Stamina Regen Fear Factor";

        public static ConfigEntry<float> MovementSpeedFearFactor;

        public static ConfigEntry<float> StaminaRegenFearFactor;

        private void Awake()
        {
            MovementSpeedFearFactor = base.Config.Bind("General", MovementSpeedFearFactorKey, 1f, new ConfigDescription("Multiplier for your movement speed based on fear level.", new AcceptableValueRange<float>(0.1f, 5f)));
            StaminaRegenFearFactor = base.Config.Bind("General", StaminaRegenFearFactorKey, 1f, new ConfigDescription("Multiplier for your stamina regen speed when scared.", new AcceptableValueRange<float>(0.1f, 5f)));
            // Only the first plugin instance is recorded, and later ones leave it unchanged.
            if (Instance == null)
            {
                Instance = this;
            }
            mls = BepInEx.Logging.Logger.CreateLogSource(modGUID);
            mls.LogInfo("Adrenaline boost is awake and needs coffee.");
            // Patching comes last, so the postfix never reads a config entry that has not been
            // bound yet.
            harmony.PatchAll(typeof(AdrenalineBoost.Patches.PlayerControllerBPatch));
        }
    }
}
