/*
 * On startup, applies every Harmony patch in this assembly, logs each patched method and the
 * total, and supplies the name filter those patches call.
 */
using BepInEx;
using System.Reflection;
using HarmonyLib;
using System.Linq;


namespace NameFix {
	[BepInPlugin(ID, Name, Version)]
	public class NameFix : BaseUnityPlugin {
        internal const string Name = "NameFix";
        internal const string Author = "LorbeRex";
        internal const string ID = $"{Author}.{Name}";
        internal const string Version = "1.0.1";

		public void Awake() {
			var harmony = new Harmony(ID);
			Logger.LogInfo("Applying Harmony patches");
			harmony.PatchAll(Assembly.GetExecutingAssembly());
			var count = 0;
			foreach (var method in harmony.GetPatchedMethods()) {
				Logger.LogInfo("Patched " + method.DeclaringType.Name + "." + method.Name);
				count++;
			}
			Logger.LogInfo(count + " patches applied");
        }

		public static string NoPunctuation(string input)
		{
			// Keeps only characters that are letters, digits or underscores, including non-Latin
			// letters; for example, "Bob-2!" becomes "Bob2".
			return new string(input.Where(c => char.IsLetterOrDigit(c)||c=='_').ToArray());
		}
    }
}
