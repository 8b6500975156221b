using System;
using System.IO;
using Microsoft.Win32;

namespace LansaTra.AccpacAPI
{
    /// <summary>
    /// The accounting system's installation as the installer leaves it: the Configuration key
    /// names the program folder ("Programs") and the shared data folder ("SharedData"). The
    /// program folder's version.ini gives the version per language, and the shared data folder's
    /// site.ini the site's client ID and name.
    /// </summary>
    public class AccpacConfig
    {
        private const string CONFIGURATION_KEY = @"SOFTWARE\Accpac\Configuration";

        private static AccpacConfig _instance;

        private readonly string _programsFolder;
        private readonly string _sharedDataFolder;

        private AccpacConfig()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(CONFIGURATION_KEY))
            {
                if (key == null)
                    return;
                _programsFolder = key.GetValue("Programs") as string;
                _sharedDataFolder = key.GetValue("SharedData") as string;
            }
        }

        public static AccpacConfig GetInstance()
        {
            return _instance ?? (_instance = new AccpacConfig());
        }

        public bool IsInstalled
        {
            get { return Directory.Exists(_programsFolder); }
        }

        public bool CanAccessSharedDataDirectory
        {
            get
            {
                try
                {
                    Directory.GetFiles(_sharedDataFolder);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public string ClientID
        {
            get { return ReadIni(_sharedDataFolder, "site.ini", "Site", "ClientID"); }
        }

        public string ClientName
        {
            get { return ReadIni(_sharedDataFolder, "site.ini", "Site", "ClientName"); }
        }

        /// <summary>
        /// The version for a language code such as "ENG", or null when none is recorded.
        /// </summary>
        public string GetVersionString(string language)
        {
            return ReadIni(_programsFolder, "version.ini", language, "Version");
        }

        /// <summary>
        /// One value of an ini file in a folder; null when the folder, file, section or key is
        /// missing. Lines starting with ';' are comments.
        /// </summary>
        private static string ReadIni(string folder, string fileName, string section, string key)
        {
            if (folder == null || !File.Exists(Path.Combine(folder, fileName)))
                return null;
            string current = null;
            foreach (string line in File.ReadAllLines(Path.Combine(folder, fileName)))
            {
                string text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                    current = text.Substring(1, text.Length - 2);
                else if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase) && text.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase))
                    return text.Substring(key.Length + 1).Trim();
            }
            return null;
        }
    }
}
