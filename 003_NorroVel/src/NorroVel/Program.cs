/*
 * Entry point of the installer: records the assembly version and runs the main form on the STA
 * thread.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace NorroVel
{
    static class Program
    {
        public static string AppVersion;

        [STAThread]
        static void Main()
        {
            Version appver = Assembly.GetExecutingAssembly().GetName().Version;
            // Keeps major and minor only, e.g. assembly version 6.0.1908.1 gives "6.0".
            AppVersion = appver.Major.ToString() + "." + appver.Minor.ToString();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
