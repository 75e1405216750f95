/*
 * Each test writes command lines to the example program's standard input and closes it so the read
 * loop ends, then checks the printed lines, mostly after filtering them by prefix with Starting. A
 * new temporary folder gives each test its own config file, and a test reuses a folder only when
 * it needs the config written by an earlier run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Each test runs the start as a child process in a new working folder, since the plug-ins'
/// patches and config files stay for the whole process.
/// </summary>
public class JobTests
{
    /// <summary>
    /// This is relative to the child's working folder and must match the path BaseUnityPlugin
    /// builds from the plug-in's GUID.
    /// </summary>
    private const string ConfigFile = "BepInEx/config/SyriTro.AdrenalineBoost.cfg";

    private static string NewFolder() => Directory.CreateTempSubdirectory().FullName;

    private static string[] Run(string folder, params string[] lines)
    {
        var start = new ProcessStartInfo("dotnet")
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        using var process = Process.Start(start);
        // The trailing newline makes every command a complete ReadLine. Closing the stream ends
        // input, so ReadLine returns null and the program exits; without that, ReadToEnd would
        // wait forever.
        process.StandardInput.Write(string.Join("\n", lines) + "\n");
        process.StandardInput.Close();
        // All output is read before WaitForExit, so a full output pipe cannot block the child.
        var output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    private static string[] Starting(string[] output, string prefix) => output.Where(line => line.StartsWith(prefix)).ToArray();

    [Fact]
    public void FearAboveTheThresholdBoostsSpeedAndStamina()
    {
        var output = Run(NewFolder(), "fear 1", "fear 0.2");
        Assert.Equal(new[] { "speed 5.9 sprint meter 0.00011", "speed 5 sprint meter 0.00011" }, Starting(output, "speed"));
    }

    [Fact]
    public void FactorsComeFromTheConfigFileWithinTheirRange()
    {
        var folder = NewFolder();
        // A run with no commands only loads the plug-ins, which writes the missing settings with
        // their defaults.
        Run(folder);
        var written = File.ReadAllText(Path.Combine(folder, ConfigFile));
        Assert.Contains("Movement Speed Fear Factor = 1\n", written);
        Assert.Contains("Stamina Regen Fear Factor = 1\n", written);

        File.WriteAllText(Path.Combine(folder, ConfigFile), "[General]\nMovement Speed Fear Factor = 10\nStamina Regen Fear Factor = 2\n");
        // The new file holds both keys, so Bind reads them instead of the defaults. A stamina
        // factor of 2 doubles the sprint meter from 0.00011 to 0.00022.
        Assert.Contains("speed 9.5 sprint meter 0.00022", Run(folder, "fear 1"));
    }

    [Fact]
    public void NamesAreCleanedAlikeByAllThreeGameClasses()
    {
        var output = Run(NewFolder(), "name Ann-Marie!", "name Jürgen_2");
        Assert.Equal(3, Starting(output, "[Info: NameFix] Patched ").Length);
        Assert.Contains("[Info: NameFix] 3 patches applied", output);
        Assert.Contains("AnnMarie AnnMarie AnnMarie", output);
        // The stub's NoPunctuation keeps only ASCII letters and digits and would print "Jrgen2",
        // so the unchanged "Jürgen_2" shows that all three methods were replaced.
        Assert.Contains("Jürgen_2 Jürgen_2 Jürgen_2", output);
    }

    [Fact]
    public void JumpStandsACrouchingPlayerUpAfterOneFrame()
    {
        var output = Run(NewFolder(), "crouch", "jump");
        // Only the last three lines are compared, since plug-in log lines come first.
        Assert.Equal(new[] { "crouching True", "crouching True", "after the frame crouching False" }, output[^3..]);
    }

    [Fact]
    public void VoiceButtonMutesWhileHeldOnlyWithoutPushToTalk()
    {
        var output = Run(NewFolder(), "ptt off", "voice down", "voice up", "ptt on", "voice down", "voice up");
        // With push-to-talk off, holding the button mutes. With it on, the game's own Update
        // unmutes while the button is held and mutes on release.
        Assert.Equal(new[] { "muted True", "muted False", "muted False", "muted True" }, Starting(output, "muted"));
    }

    [Fact]
    public void VoiceModeLabelSaysPushToMuteWithoutPushToTalk()
    {
        var output = Run(NewFolder(), "ptt off", "menu", "menu", "ptt on");
        Assert.Equal(new[] { "MODE: Push to mute", "MODE: Push to talk", "MODE: Push to mute", "MODE: Push to talk" }, Starting(output, "MODE:"));
    }
}
