// The start: plays the host's part. It loads the four plug-ins as the mod loader does, then drives
// the stand-in game from typed lines (the README lists them).
using System;
using System.Globalization;
using System.Reflection;
using AdrenalineBoost;
using CrouchToStand;
using GameNetcodeStuff;
using PushToMute;
using UnityEngine;

// Each plug-in type is created and its Awake is called through reflection, and only then are the
// game objects built. After that, each input line is one command that changes game state,
// sometimes runs one Frame, and prints the result for the tests to match. Setting the invariant
// culture first makes float parsing and the printed numbers use a dot on every machine, so "fear
// 0.2" and an expected "speed 5.9" do not depend on locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Activator.CreateInstance runs BaseUnityPlugin's constructor, so each plug-in has its logger and
// config file before Awake runs. Non-public members are searched so that a private Awake is found
// too. A type without any Awake makes GetMethod return null, and Invoke then throws.
foreach (var plugin in new[] { typeof(AdrenalineBoostBase), typeof(NameFix.NameFix), typeof(StandUp), typeof(PTMModBase) })
    plugin.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(Activator.CreateInstance(plugin), null);

var round = new StartOfRound();
var player = new PlayerControllerB { playersManager = round };
var network = new GameNetworkManager();
// Its constructor sets IngamePlayerSettings.Instance, which StartOfRound.Update reads on every
// frame, so Frame must not run before this line.
var playerSettings = new IngamePlayerSettings();
// FindAction creates the action on its first lookup and returns that same object afterwards, so
// the "voice" command and StartOfRound.Update share one InputAction.
var voiceButton = playerSettings.playerInput.actions.FindAction("VoiceButton");

// One simulated frame: player update, round update, then one step of every running coroutine.
void Frame()
{
    player.Update();
    round.Update();
    MonoBehaviour.StepCoroutines();
}

string line;
while ((line = Console.ReadLine()) != null)
{
    // Splitting into at most two parts keeps spaces inside the argument, so "name Ann Marie"
    // passes "Ann Marie". An empty line gives [""] and reaches the help text.
    var words = line.Trim().Split(' ', 2);
    var argument = words.Length > 1 ? words[1].Trim() : "";
    switch (words[0])
    {
        // If the level does not parse, as in "fear abc", the guard fails and the help text is
        // printed.
        case "fear" when float.TryParse(argument, out var level):
            round.fearLevel = level;
            Frame();
            Console.WriteLine($"speed {player.movementSpeed:0.#####} sprint meter {player.sprintMeter:0.#####}");
            break;
        case "name":
            // The same text goes through all three game classes so the output shows whether they
            // clean it alike.
            Console.WriteLine($"{player.NoPunctuation(argument)} {network.NoPunctuation(argument)} {round.NoPunctuation(argument)}");
            break;
        case "crouch":
            player.Crouch(true);
            Console.WriteLine($"crouching {player.isCrouching}");
            break;
        case "jump":
            player.Jump_performed();
            Console.WriteLine($"crouching {player.isCrouching}");
            // Printing before and after Frame shows whether the crouch changes during the jump
            // itself or only on the next frame.
            Frame();
            Console.WriteLine($"after the frame crouching {player.isCrouching}");
            break;
        case "ptt" when argument is "on" or "off":
            // Saved and unsaved values are set together so that a later "menu" toggle starts from
            // the same choice.
            playerSettings.settings.pushToTalk = playerSettings.unsavedSettings.pushToTalk = argument == "on";
            playerSettings.UpdateMicPushToTalkButton();
            Console.WriteLine(playerSettings.optionsText[SettingsOptionType.VoiceMode]);
            break;
        case "menu":
            // Only the unsaved choice is flipped, so two "menu" lines bring the label back to
            // where it started.
            playerSettings.SetMicPushToTalk();
            Console.WriteLine(playerSettings.optionsText[SettingsOptionType.VoiceMode]);
            break;
        case "voice" when argument is "down" or "up":
            voiceButton.pressed = argument == "down";
            Frame();
            Console.WriteLine($"muted {round.voiceChatModule.IsMuted}");
            break;
        default:
            Console.WriteLine("lines: fear <level> | name <text> | crouch | jump | ptt on|off | menu | voice down|up");
            break;
    }
}
