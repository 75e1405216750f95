// Stand-in for the mod loader's Harmony overload PatchAll(Type), which Lib.Harmony lacks.
using System;

namespace HarmonyLib
{
    public static class HarmonyExtensions
    {
        /// <summary>
        /// Applies the patches of one class; a class with none patches nothing.
        /// </summary>
        public static void PatchAll(this Harmony harmony, Type type) => harmony.CreateClassProcessor(type).Patch();
    }
}
