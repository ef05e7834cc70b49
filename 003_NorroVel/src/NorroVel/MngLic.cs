/*
 * Computes the folders and the manager's executable path for the licensing part from an
 * installation base and a configuration base given once to the constructor, and reads or writes
 * the machine-level install-root environment variable. The path properties only combine strings;
 * AppDirectoryExists is the member that checks the disk.
 */
using System;
using System.IO;

namespace NorroVel
{
    /// <summary>
    /// Licensing part of the installation: VelbeZo (service) and RalbeNia (manager) in &lt;base&gt;\VelbeZo,
    /// their configuration in &lt;config base&gt;\VelbeZo, where VelbeZo and RalbeNia look for it.
    /// </summary>
    public class MngLic
    {
        private const string InstallRootVariable = "DORVAVEL_INSTALL_ROOT";
        private const string FolderName = "VelbeZo";

        private readonly string installBase;
        private readonly string configBase;

        public MngLic(string installationBaseDirectory, string configBaseDirectory)
        {
            installBase = installationBaseDirectory;
            configBase = configBaseDirectory;
        }

        public static bool AppDirectoryExists(string installationBaseDirectory)
        {
            return Directory.Exists(Path.Combine(installationBaseDirectory, FolderName));
        }

        public static string GetEnvironmentVariableInstallRoot()
        {
            // Reads the machine-wide value, not the process one; an unset variable yields an empty
            // string instead of null.
            return Environment.GetEnvironmentVariable(InstallRootVariable, EnvironmentVariableTarget.Machine) ?? string.Empty;
        }

        public void SetEnvironmentVariableInstallRoot()
        {
            Environment.SetEnvironmentVariable(InstallRootVariable, installBase, EnvironmentVariableTarget.Machine);
        }

        public string AppInstallDirectory { get { return Path.Combine(installBase, FolderName); } }

        public string AppConfigDirectory { get { return Path.Combine(configBase, FolderName); } }

        /// <summary>
        /// For base B this gives B\VelbeZo\RalbeNia.exe.
        /// </summary>
        public string AppMngExecutableFullName { get { return Path.Combine(AppInstallDirectory, "RalbeNia.exe"); } }

        /// <summary>
        /// Relative to the installer's source tree, not to installBase.
        /// </summary>
        public string SourceDirectory { get { return Path.Combine(Mng.SourceBaseDirectory, FolderName); } }
    }
}
