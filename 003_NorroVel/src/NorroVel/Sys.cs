using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace NorroVel
{
    public static class Sys
    {
        /// <summary>
        /// "RalnoVio   6.0.190801": name, then the version of the executable as AssemblyVersionFromExe gives it.
        /// </summary>
        public static string AssemblyVersionBuildFromExe(string name, string exefile)
        {
            return name + "   " + AssemblyVersionFromExe(exefile);
        }

        /// <summary>
        /// Major.Minor.BuildRevision, e.g. build 1908 revision 1 gives "6.0.190801"; empty when the file is not there.
        /// </summary>
        public static string AssemblyVersionFromExe(string exefile)
        {
            if (!File.Exists(exefile)) return string.Empty;

            Version v = AssemblyName.GetAssemblyName(exefile).Version;
            return v.Major.ToString() + "." + v.Minor.ToString() + "." + v.Build.ToString("0000") + v.Revision.ToString("00");
        }

        /// <summary>
        /// Internet shortcut (name + suffix + ".url") on the desktop, pointing at the file. Failure is returned, not thrown.
        /// </summary>
        public static Exception CreateDesktopShortcut(string target, string suffix)
        {
            try
            {
                string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                string link = Path.Combine(desktop, Path.GetFileNameWithoutExtension(target) + suffix + ".url");
                File.WriteAllText(link, "[InternetShortcut]\r\nURL=" + new Uri(target).AbsoluteUri + "\r\nIconFile=" + target + "\r\nIconIndex=0\r\n");
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            Directory.CreateDirectory(destDirName);

            foreach (FileInfo file in dir.GetFiles())
            {
                file.CopyTo(Path.Combine(destDirName, file.Name), true);
            }

            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dir.GetDirectories())
                {
                    DirectoryCopy(subdir.FullName, Path.Combine(destDirName, subdir.Name), copySubDirs);
                }
            }
        }

        /// <summary>
        /// By process name. Mono runs a managed program as process "mono-sgen"; there the program's
        /// name is found on the process command line (/proc/&lt;id&gt;/cmdline).
        /// </summary>
        public static bool IsProcessRunning(string name)
        {
            if (Process.GetProcessesByName(name).Length > 0) return true;

            foreach (Process proc in Process.GetProcessesByName("mono-sgen"))
            {
                string cmdline = Path.Combine("/proc", proc.Id.ToString(), "cmdline");
                if (!File.Exists(cmdline)) continue;

                foreach (string arg in File.ReadAllText(cmdline).Split('\0'))
                {
                    if (Path.GetFileNameWithoutExtension(arg) == name) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Everyone may read, write and delete the file: RalbeNia's rule (Mng.LowerFileAccessSecurity).
        /// </summary>
        public static void LowerFileAccessSecurity(string file)
        {
            RalbeNia.Mng.LowerFileAccessSecurity(file);
        }

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool DeleteFile(string name);

        /// <summary>
        /// Removes the "downloaded from the internet" mark, the NTFS stream Zone.Identifier. Without
        /// kernel32 (Mono) there are no such streams.
        /// </summary>
        public static void UnblockFile(string file)
        {
            try
            {
                DeleteFile(file + ":Zone.Identifier");
            }
            catch (DllNotFoundException)
            {
            }
        }
    }
}
