using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using TorsaNor.Sys;

namespace NorroVel
{
    /// <summary>
    /// Product part of the installation: RalnoVio in &lt;base&gt;\RalnoVio, its configuration in
    /// &lt;config base&gt;\RalnoVioX\RalnoVio.config, where RalnoVio (TorsaNor.Sys.Global, Config) looks for it.
    /// </summary>
    public class MngApp
    {
        private const string FolderName = Global.ApplicationName;
        private const string ExecutableName = Global.ApplicationName + ".exe";

        private readonly string installBase;
        private readonly string configBase;

        public MngApp(string installationBaseDirectory, string configBaseDirectory)
        {
            installBase = installationBaseDirectory;
            configBase = configBaseDirectory;
        }

        public static bool AppDirectoryExists(string installationBaseDirectory)
        {
            return Directory.Exists(Path.Combine(installationBaseDirectory, FolderName));
        }

        public static string AppExecutablePath(string installationBaseDirectory)
        {
            return Path.Combine(installationBaseDirectory, FolderName, ExecutableName);
        }

        public static string SourceAppName()
        {
            return Global.ApplicationName;
        }

        public static string SourceAppExecutablePath()
        {
            return Path.Combine(Mng.SourceBaseDirectory, FolderName, ExecutableName);
        }

        public string AppInstallDirectory { get { return Path.Combine(installBase, FolderName); } }

        // varnostna kopija verzije 5.x
        public string AppInstallDirectory5 { get { return Path.Combine(installBase, FolderName + "_5x"); } }

        public string AppConfigDirectory { get { return Path.Combine(configBase, "RalnoVioX"); } }

        public string AppExecutableFullName { get { return Path.Combine(AppInstallDirectory, ExecutableName); } }

        public string AppExecutableFullName5 { get { return Path.Combine(AppInstallDirectory5, ExecutableName); } }

        public string AppHelpReaderFullName { get { return Path.Combine(AppInstallDirectory, Global.HelpReaderFileName); } }

        public string SourceDirectory { get { return Path.Combine(Mng.SourceBaseDirectory, FolderName); } }

        private string ConfigFile { get { return Path.Combine(AppConfigDirectory, Global.ConfigFileName); } }

        private string CreoToolkitFile(string creoVersion)
        {
            return Path.Combine(AppInstallDirectory, "protk_creo" + creoVersion + ".dat");
        }

        public void SetEnvironmentVariables()
        {
            Environment.SetEnvironmentVariable("RALNOVIO_HOME", AppInstallDirectory, EnvironmentVariableTarget.Machine);
        }

        /// <summary>
        /// Pro/TOOLKIT registration of protopx.dll for one Creo generation ("2" or "3").
        /// </summary>
        public void WriteCreoToolkitFile(string creoVersion)
        {
            File.WriteAllLines(CreoToolkitFile(creoVersion), new string[]
            {
                "name " + Global.ApplicationName,
                "startup dll",
                "exec_file " + Path.Combine(AppInstallDirectory, "protopx.dll"),
                "text_dir " + AppInstallDirectory,
                "allow_stop TRUE",
                "end"
            });
        }

        /// <summary>
        /// Points the CONFIG.PRO at the toolkit file of that Creo generation; a line already there is not added again.
        /// </summary>
        public void ModifyCreoConfigProFile(string creoVersion, string configProFile)
        {
            string line = "toolkit_registry_file " + CreoToolkitFile(creoVersion);

            foreach (string existing in File.ReadAllLines(configProFile))
            {
                if (existing.Trim() == line) return;
            }

            File.AppendAllText(configProFile, Environment.NewLine + line + Environment.NewLine);
        }

        /// <summary>
        /// Project files (.ptpro) open in RalnoVio.
        /// </summary>
        public void RegFileType()
        {
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(Global.ProjectFileExtension))
            {
                key.SetValue(string.Empty, "RalnoVio.Project");
            }
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"RalnoVio.Project\shell\open\command"))
            {
                key.SetValue(string.Empty, "\"" + AppExecutableFullName + "\" \"%1\"");
            }
        }

        /// <summary>
        /// An existing RalnoVio.config stays as it is; otherwise an empty one is made (every value at its default).
        /// </summary>
        public void CheckWriteIniConfigFile()
        {
            if (!File.Exists(ConfigFile))
            {
                File.WriteAllText(ConfigFile, string.Empty);
            }
        }

        /// <summary>
        /// Writes the licence keys RalnoVio reads (License.GetFromServer, .ServerIPName, .ServerPort) and keeps the other
        /// lines. An empty server name means evaluation: no server.
        /// </summary>
        public void UpdateConfigFile(string serverName, int serverPort)
        {
            string[] keys = { "License.GetFromServer", "License.ServerIPName", "License.ServerPort" };

            List<string> lines = new List<string>();
            if (File.Exists(ConfigFile))
            {
                foreach (string line in File.ReadAllLines(ConfigFile))
                {
                    if (Array.IndexOf(keys, line.Split('=')[0].Trim()) < 0) lines.Add(line);
                }
            }

            lines.Add(keys[0] + "=" + (serverName == string.Empty ? "0" : "1"));
            lines.Add(keys[1] + "=" + serverName);
            lines.Add(keys[2] + "=" + serverPort.ToString());

            File.WriteAllLines(ConfigFile, lines.ToArray());
        }
    }
}
