// Stand-in for BepInEx, the mod loader: only the plug-in, logging and config members that the
// plug-ins call. The loader itself is played by the example program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Configuration;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// This stub ignores the Version argument, whereas BepInEx keeps it as the plug-in's
        /// Version property.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
        }

        public string GUID { get; }
        public string Name { get; }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected BaseUnityPlugin()
        {
            var info = GetType().GetCustomAttribute<BepInPlugin>();
            Logger = Logging.Logger.CreateLogSource(info.Name);
            Config = new ConfigFile(Path.Combine("BepInEx", "config", info.GUID + ".cfg"));
        }

        protected ManualLogSource Logger { get; }
        public ConfigFile Config { get; }
    }
}

namespace BepInEx.Logging
{
    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
    }

    public class ManualLogSource
    {
        private readonly string sourceName;

        public ManualLogSource(string sourceName) => this.sourceName = sourceName;

        public void LogInfo(object data) => Console.WriteLine($"[Info: {sourceName}] {data}");
    }
}

namespace BepInEx.Configuration
{
    /// <summary>
    /// A config file of [section] headers and "key = value" lines; a setting missing from the file
    /// is added to it with its description and default value.
    /// </summary>
    public class ConfigFile
    {
        private readonly string path;
        private readonly List<string> lines;

        public ConfigFile(string path)
        {
            this.path = path;
            lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
        }

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription)
        {
            var start = lines.FindIndex(line => line.Trim() == $"[{section}]");
            if (start < 0)
            {
                lines.Add($"[{section}]");
                start = lines.Count - 1;
            }
            var end = lines.FindIndex(start + 1, line => line.TrimStart().StartsWith("["));
            if (end < 0)
                end = lines.Count;
            var setting = lines.GetRange(start + 1, end - start - 1).Select(line => line.Split('=', 2)).FirstOrDefault(pair => pair.Length == 2 && pair[0].Trim() == key);
            object value = defaultValue;
            if (setting != null)
                value = Convert.ChangeType(setting[1].Trim(), typeof(T), CultureInfo.InvariantCulture);
            else
            {
                lines.InsertRange(end, new[] { "## " + configDescription.Description, key + " = " + Convert.ToString(defaultValue, CultureInfo.InvariantCulture) });
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllLines(path, lines);
            }
            if (configDescription.AcceptableValues != null)
                value = configDescription.AcceptableValues.Clamp(value);
            return new ConfigEntry<T>((T)value);
        }
    }

    public class ConfigEntry<T>
    {
        public ConfigEntry(T value) => Value = value;

        /// <summary>
        /// Value is read-only in this stub. In BepInEx it can also be set, which updates the config
        /// file.
        /// </summary>
        public T Value { get; }
    }

    public class ConfigDescription
    {
        public ConfigDescription(string description, AcceptableValueBase acceptableValues)
        {
            Description = description;
            AcceptableValues = acceptableValues;
        }

        public string Description { get; }
        public AcceptableValueBase AcceptableValues { get; }
    }

    public abstract class AcceptableValueBase
    {
        public abstract object Clamp(object value);
    }

    /// <summary>
    /// Keeps a value between its minimum and maximum, both included.
    /// </summary>
    public class AcceptableValueRange<T> : AcceptableValueBase where T : IComparable
    {
        private readonly T minValue;
        private readonly T maxValue;

        public AcceptableValueRange(T minValue, T maxValue)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
        }

        /// <summary>
        /// This stub does not check the range at construction. BepInEx's AcceptableValueRange
        /// throws when minValue is not lower than maxValue.
        /// </summary>
        public override object Clamp(object value)
        {
            if (minValue.CompareTo(value) > 0)
                return minValue;
            return maxValue.CompareTo(value) < 0 ? maxValue : value;
        }
    }
}
