/*
 * Settings of the three localhost stand-ins (stubs/receiver: the GNSS antenna, stubs/caster: the
 * NTRIP caster, stubs/licence-server: the licence and update server); each program links this file.
 * Sources, later ones winning: the built-in defaults, a settings file of "key = value" lines
 * ('#' starts a comment; the file is "--settings FILE", else "<program>.settings" in the working
 * folder if it exists), environment variables "<PREFIX>_<KEY>", and "--key value" arguments.
 * A single bare argument is taken as the port. Keys are not case-sensitive.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace StandIns
{
    internal sealed class StandInSettings
    {
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public StandInSettings(string program, string[] args, IDictionary<string, string> defaults)
        {
            foreach (var kv in defaults)
                m_values[kv.Key] = kv.Value;

            var arguments = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].StartsWith("--") && i + 1 < args.Length)
                    arguments[args[i].Substring(2)] = args[++i];
                else if (!args[i].StartsWith("--"))
                    arguments["port"] = args[i];
                else
                    throw new ArgumentException("missing value after " + args[i]);
            }

            string file;
            if (!arguments.TryGetValue("settings", out file) && File.Exists(program + ".settings"))
                file = program + ".settings";
            if (file != null)
            {
                foreach (string raw in File.ReadAllLines(file))
                {
                    string line = raw.Trim();
                    int eq = line.IndexOf('=');
                    if (line.Length == 0 || line.StartsWith("#") || eq <= 0)
                        continue;
                    m_values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
                SettingsFolder = Path.GetDirectoryName(Path.GetFullPath(file));
            }

            string prefix = program.ToUpperInvariant().Replace('-', '_') + "_";
            foreach (System.Collections.DictionaryEntry e in Environment.GetEnvironmentVariables())
            {
                string name = (string)e.Key;
                if (name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    m_values[name.Substring(prefix.Length)] = (string)e.Value;
            }

            foreach (var kv in arguments)
                m_values[kv.Key] = kv.Value;
        }

        /// <summary>Folder of the settings file (relative file names in it are taken from there), else the working folder.</summary>
        public string SettingsFolder { get; } = Directory.GetCurrentDirectory();

        public string Get(string key)
        {
            string value;
            return m_values.TryGetValue(key, out value) ? value : "";
        }

        public int GetInt(string key) => int.Parse(Get(key), CultureInfo.InvariantCulture);

        public double GetDouble(string key) => double.Parse(Get(key), CultureInfo.InvariantCulture);

        public bool GetBool(string key) => Get(key).Equals("true", StringComparison.OrdinalIgnoreCase) || Get(key) == "1";

        /// <summary>A file name from the settings: as given if it exists, else next to the settings file, else next to the program.</summary>
        public string GetPath(string key)
        {
            string name = Get(key);
            if (name.Length == 0 || File.Exists(name) || Path.IsPathRooted(name))
                return name;
            string beside = Path.Combine(SettingsFolder, name);
            return File.Exists(beside) ? beside : Path.Combine(AppContext.BaseDirectory, name);
        }
    }
}
