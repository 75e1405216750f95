// Stand-in for the host game's classes that the plug-ins patch: only the members that the plug-ins
// and the host call. The game's own behaviour stays plain.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;

namespace GameNetcodeStuff
{
    public class PlayerControllerB : MonoBehaviour
    {
        public float sprintMeter;
        public float movementSpeed;
        public StartOfRound playersManager;
        public bool isCrouching;

        public void Update()
        {
        }

        /// <summary>
        /// The jump input's handler.
        /// </summary>
        public void Jump_performed()
        {
        }

        public void Crouch(bool crouch) => isCrouching = crouch;

        public string NoPunctuation(string input) => new string(input.Where(char.IsAsciiLetterOrDigit).ToArray());
    }
}

public class StartOfRound : MonoBehaviour
{
    public float fearLevel;
    public VoiceChatModule voiceChatModule = new VoiceChatModule();

    /// <summary>
    /// The game's own push-to-talk: the mic is open while the voice button is held.
    /// </summary>
    public void Update()
    {
        var playerSettings = IngamePlayerSettings.Instance;
        if (playerSettings.settings.pushToTalk)
            voiceChatModule.IsMuted = !playerSettings.playerInput.actions.FindAction("VoiceButton").IsPressed();
    }

    public string NoPunctuation(string input) => new string(input.Where(char.IsAsciiLetterOrDigit).ToArray());
}

public class VoiceChatModule
{
    public bool IsMuted { get; set; }
}

public class GameNetworkManager
{
    public string NoPunctuation(string input) => new string(input.Where(char.IsAsciiLetterOrDigit).ToArray());
}

public enum SettingsOptionType
{
    VoiceMode,
}

public class IngamePlayerSettings : MonoBehaviour
{
    public static IngamePlayerSettings Instance;
    public Settings settings = new Settings();
    public Settings unsavedSettings = new Settings();
    public PlayerInput playerInput = new PlayerInput();
    public readonly Dictionary<SettingsOptionType, string> optionsText = new Dictionary<SettingsOptionType, string>();

    public IngamePlayerSettings() => Instance = this;

    /// <summary>
    /// The menu's voice-mode button: flips the unsaved choice and shows it.
    /// </summary>
    public void SetMicPushToTalk()
    {
        unsavedSettings.pushToTalk = !unsavedSettings.pushToTalk;
        SetSettingsOptionsText(SettingsOptionType.VoiceMode, VoiceModeText(unsavedSettings.pushToTalk));
    }

    public void UpdateMicPushToTalkButton() => SetSettingsOptionsText(SettingsOptionType.VoiceMode, VoiceModeText(settings.pushToTalk));

    public void SetSettingsOptionsText(SettingsOptionType optionType, string setToText) => optionsText[optionType] = setToText;

    private static string VoiceModeText(bool pushToTalk) => pushToTalk ? "MODE: Push to talk" : "MODE: Voice activation";

    public class Settings
    {
        public bool pushToTalk;
    }
}
