using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace RalnoVio.Tests
{
    /// <summary>
    /// Drives the main window as a user would: its private controls and handlers by name, and a
    /// watchdog that answers the message boxes the program raises.
    /// </summary>
    internal static class Ui
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, Any).GetValue(target);

        public static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, Any).Invoke(target, args);

        public static void Click(object form, string item) => Field<ToolStripItem>(form, item).PerformClick();

        /// <summary>
        /// Runs the action with a timer that answers every message box with the given result and
        /// lets onTick look at the open windows; returns the texts of the boxes.
        /// </summary>
        public static List<string> WithWatchdog(Action action, DialogResult answer = DialogResult.Cancel, Action onTick = null)
        {
            List<string> boxes = new List<string>();
            using (Timer watchdog = new Timer { Interval = 100 })
            {
                watchdog.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!f.GetType().Name.Contains("MessageBox")) continue;
                        boxes.Add(string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(fi => fi.FieldType == typeof(string)).Select(fi => fi.GetValue(f))));
                        f.DialogResult = answer;
                        f.Close();
                    }
                    onTick?.Invoke();
                };
                watchdog.Start();
                action();
            }
            return boxes;
        }

        public static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Lets the message loop run, 50 ms a turn and at most the given turns, until done.
        /// </summary>
        public static void PumpUntil(Func<bool> done, int turns)
        {
            for (int i = 0; i < turns && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
        }

        public static MainForm ShowMain()
        {
            MainForm mf = new MainForm();
            mf.Show();
            Application.DoEvents();
            return mf;
        }

        /// <summary>
        /// Closes the windows the test left open, then the main window; a tool's question on
        /// unsaved changes is answered No.
        /// </summary>
        public static void CloseMain(MainForm mf)
        {
            WithWatchdog(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != mf).ToList()) f.Close();
                mf.Close();
                mf.Dispose();
                Application.DoEvents();
            }, DialogResult.No);
        }

        /// <summary>
        /// The folders and the version as Program sets them; the test host is no entry assembly
        /// for GetIniAppVersionInfo, so the version is the exe's, set directly, and the help
        /// folders are the ones the build ships beside the exe.
        /// </summary>
        public static void Start()
        {
            TorsaNor.Sys.Global.InitializeDirectories();
            string exeFolder = System.IO.Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            TorsaNor.Sys.Global.ApplicationToolDocFolder = System.IO.Path.Combine(exeFolder, "Help", "Doc");
            TorsaNor.Sys.Global.ApplicationToolHelpFolder = System.IO.Path.Combine(exeFolder, "Help", "Frm");
            System.Version v = typeof(MainForm).Assembly.GetName().Version;
            typeof(TorsaNor.Sys.Global).GetField("appVersion", Any).SetValue(null, v.Major + "." + v.Minor);
        }
    }
}
