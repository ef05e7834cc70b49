/*
 * Starts the Windows Forms application. It fixes the thread culture to invariant, fills the static
 * name and version strings from the entry assembly's metadata, stores the trimmed first
 * command-line argument, then runs MainForm until it closes. These static fields are set before
 * MainForm is created, so form code can read them. A helper returns an embedded text resource of
 * the executing assembly as a string.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace PTFieldView
{
    /// <summary>
    /// Main class.
    /// </summary>
    internal static class Program
    {
        // --------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Application short name (i.e. without company name).
        /// </summary>
        public static string AppName;

        public static string AppNameFull;

        public static string AppVersion;

        public static string AppVersionFull;
        // --------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// The file name from the first command line argument.
        /// </summary>
        public static string CmdFirstArgument;

        [STAThread]
        private static void Main(string[] arguments)
        {
            // Invariant culture on this thread and on threads created later keeps number and date
            // text the same whatever the user's locale.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;

            AssemblyName assemblyName = Assembly.GetEntryAssembly().GetName();
            AppName = assemblyName.Name;
            AppNameFull = "DORVAVEL " + AppName;

            Version vr = assemblyName.Version;
            AppVersion = vr.Major.ToString("00") + '.' + vr.Minor.ToString("00") + '.' + vr.Build.ToString("00");
            AppVersionFull = "Build: " + AppVersion;

            // Empty rather than null when no argument is passed.
            CmdFirstArgument = string.Empty;
            if (arguments.Length != 0)
            {
                CmdFirstArgument = arguments[0].Trim();
            }

            // Any exception escaping the message loop is shown in a dialog, then Main returns and
            // the process ends.
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            catch (Exception e)
            {
                MessageBox.Show("Unhandled exception. Application will terminate. " + e.Message, "PTFieldView",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// resname must match a manifest resource name of the executing assembly; the whole
        /// resource is read as text, and disposing the reader also closes the stream.
        /// </summary>
        public static string ReadTextResourceFromAssembly(string resname)
        {
            string result;
            Assembly thisExe = Assembly.GetExecutingAssembly();
            Stream file = thisExe.GetManifestResourceStream(resname);
            using (StreamReader stream = new StreamReader(file))
            {
                result = stream.ReadToEnd();
            }
            return result;
        }
    }
}
