/*
 * Starts the manager by setting invariant culture on the main thread and as the default for new
 * threads. It stops unless the user is a local administrator. Otherwise it reads the assembly name
 * and version, runs the startup form, and runs the main form only if State.StartupSuccessfulFlag
 * is true once the startup form closes.
 */
namespace RalbeNia
{
    using RalbeNia.Frm;
    using System;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            //  nastavi stevilski prikaz (UI)

            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;

            Application.EnableVisualStyles();

            Application.SetCompatibleTextRenderingDefault(false);

            if (Mng.IsUserAdministrator())
            {
                try
                {
                    State.GetApplicationInfo(); //get executable version and build

                    Application.Run(new FrmStartup());

                    if (State.StartupSuccessfulFlag)
                    {
                        //zagon glavne forme
                        Application.Run(new RalbeNia.MainForm());
                    }
                }
                catch
                {
                    // Any exception escaping either form's message loop ends here with a single
                    // message, after which Main returns.
                    MessageBox.Show("Unrecoverable error. Application will terminate.", State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Can not run manager. Current user has no administrative rights on this machine.", State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
