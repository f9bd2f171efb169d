/*
 * Finds an installed program's folder by searching the machine's Uninstall registry entries for a
 * DisplayName containing the given text. The 64-bit view is searched first, and the 32-bit
 * WOW6432Node view only when that finds nothing. The result is InstallLocation, or DisplayIcon
 * when InstallLocation is absent, with every double quote removed; an empty string means no match.
 */
using Microsoft.Win32;
using System.Windows;

namespace UAutoTranslate
{
    class GetProgPath
    {
        public static string ByName(string name)
        {
            string dir = "";
            string Wow6432UninstallKey = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
            string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";


            using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(UninstallKey))
            {
                // The loop never stops early, so when several entries match, the last one
                // enumerated wins.
                foreach (var subkeyName in key.GetSubKeyNames())
                {
                    using (var subkey = key.OpenSubKey(subkeyName))
                    {
                        // A missing DisplayName becomes "0" so the case-sensitive Contains check
                        // always has a string to test.
                        if (((string)subkey.GetValue("DisplayName") ?? "0").Contains(name))
                        {
                            if (subkey.GetValue("InstallLocation") == null) dir = (string)subkey.GetValue("DisplayIcon") + "\"";
                            else
                                dir = (string)subkey.GetValue("InstallLocation") + "\"";
                        }

                    }
                }
            }
            if (dir=="")
            {
                using (var key = Registry.LocalMachine.OpenSubKey(Wow6432UninstallKey))
                {
                    foreach (var subkeyName in key.GetSubKeyNames())
                    {
                        using (var subkey = key.OpenSubKey(subkeyName))
                        {
                            if (((string)subkey.GetValue("DisplayName") ?? "0").Contains(name))
                            {
                                if (subkey.GetValue("InstallLocation") == null) dir = (string)subkey.GetValue("DisplayIcon") + "\"";
                                else
                                    dir = (string)subkey.GetValue("InstallLocation") + "\"";
                            }

                        }
                    }
                }
            }            
            dir = dir + "\"";
            // Every quote is stripped, so a stored value of "C:\App" with quotes comes back as
            // C:\App.
            return dir.Replace("\"", "");

        }

    }

}
