/*
 * Starts the application. It forces invariant culture, records a single command-line argument and
 * initialises logging, version info and directories. It then runs a startup form and, only if that
 * left the success flag set, the main form. Any exception escaping these steps is shown in a
 * message box and ends Main.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using RalnoVio.Frm;
using TorsaNor.Sys;
using System.Globalization;

namespace RalnoVio
{
    static class Program
    {
        static string argFileName = string.Empty;

        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [System.STAThreadAttribute()]
        static void Main(string[] args)
        {
            // Set to .NET C# norms
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            // The previous line covers only this thread; this makes threads created later format
            // and parse numbers with '.' too, whatever the OS locale.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            // Only exactly one argument is stored; none or several leave CommandLineArgument
            // unchanged.
            if (args.Length == 1)
            {
                Global.CommandLineArgument = args[0];
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                TorsaNor.Sys.Logger.Initialize();
                TorsaNor.Sys.Global.GetIniAppVersionInfo();
                TorsaNor.Sys.Global.InitializeDirectories();

                Application.Run(new StartupFrm());
                // The first Run returns once the startup form closes, so the flag is read only
                // then.
                if (Global.StartupSuccessfulFlag == true)
                {
                    Application.Run(new MainForm());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unhandled exception. Application will terminate. " + ex.Message, "DORVAVEL RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
     }
}
