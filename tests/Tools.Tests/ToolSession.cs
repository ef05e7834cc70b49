using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Sys;

namespace Tools.Tests
{
    /// <summary>
    /// A session the tool windows open on: one record in every table the tools edit, three
    /// configurators (Solid, Shell, Lattice), and the help folder RalnoVio ships.
    /// </summary>
    internal static class ToolSession
    {
        // Values that make every record valid (the run checks the model data first).
        private static readonly Dictionary<string, object> ValidValues = new Dictionary<string, object>
        {
            { "ElaMod", 210000 }, { "PoissR", 0.3 }, { "MasDen", 7.85e-9 }, { "Id_1", 1 }, { "Fac_1", 1 },
            { "MFlags", 1 }, { "SFlags", 1 }, { "NodeId", 1 }, { "VReg", "VR1" },
            { "ThickMin", 1 }, { "ThickMax", 2 }, { "LaCellDx", 1 }, { "LaCellDy", 1 }, { "LaCellDz", 1 },
        };

        public static void Prepare()
        {
            Global.InitializeDirectories();
            // One folder for all the sessions of a run, made anew for each.
            string root = Path.Combine(Path.GetTempPath(), "ToolsTests");
            Session.Empty();
            if (Directory.Exists(root)) Directory.Delete(root, true);
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                Global.ApplicationToolHelpFolder = Path.Combine(d.FullName, "004_RalnoVio", "Help", "Frm");
                if (Directory.Exists(Global.ApplicationToolHelpFolder)) break;
            }

            Session.Open(Path.Combine(root, "Session"));
            SDataSetEx ds = Session.DsMain;
            foreach (DataTable t in ds.Tables)
            {
                if (t.TableName == "RunCmn" || t.TableName == "ConfigsCmn") continue;
                foreach (string type in t.TableName == "Configs" ? new[] { "Solid", "Shell", "Lattice" } : new[] { string.Empty })
                {
                    DataRow r = t.NewRow();
                    if (t.Columns.Contains("IdKey")) r["IdKey"] = t.TableName.Substring(0, 2).ToUpper() + (t.Rows.Count + 1);
                    if (t.Columns.Contains("Name")) r["Name"] = t.TableName + " " + type;
                    if (t.Columns.Contains("Id")) r["Id"] = 1;
                    if (type != string.Empty) r["Type"] = type;
                    foreach (var v in ValidValues)
                        if (t.Columns.Contains(v.Key)) r[v.Key] = Convert.ChangeType(v.Value, t.Columns[v.Key].DataType);
                    t.Rows.Add(r);
                }
            }
            Session.DsShrani();
            Session.CreateWorkingLoadCases();

            // The one load case is solved: flags (active, solved) with importance 1, and the
            // reference node values of the response fields.
            using (var w = new BinaryWriter(File.Create(Path.Combine(Session.SessionDirectory, "mxr.lcflags"))))
            {
                w.Write(1); w.Write(3); w.Write(1.0f);
            }
            using (var w = new BinaryWriter(File.Create(Path.Combine(Session.SessionDirectory, "mxr.rnval.0001"))))
            {
                w.Write(1); w.Write(1);
                foreach (float f in new[] { 0.1f, 0.2f, 0.3f, 0.37f, 50.0f }) w.Write(f);
            }
        }

        /// <summary>
        /// Shows the window, lets it load, and closes it. A message box the window raises is
        /// closed and returned (a tool reports its errors that way); none is expected.
        /// </summary>
        public static List<string> OpenAndClose(Form form, Action whileOpen = null)
        {
            List<string> boxes = new List<string>();
            using (Timer watchdog = new Timer { Interval = 100 })
            {
                watchdog.Tick += (s, e) => CloseMessageBoxes(boxes);
                watchdog.Start();
                try
                {
                    form.Show();
                    Application.DoEvents();
                    whileOpen?.Invoke();
                    Application.DoEvents();
                    form.Close();
                    Application.DoEvents();
                }
                finally
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                    form.Dispose();
                }
            }
            return boxes;
        }

        private static void CloseMessageBoxes(List<string> boxes)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.GetType().Name.Contains("MessageBox")) continue;
                string text = string.Join(" ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(fi => fi.FieldType == typeof(string)).Select(fi => fi.GetValue(f)));
                boxes.Add(text);
                f.DialogResult = DialogResult.Cancel;
                f.Close();
            }
        }

        /// <summary>
        /// Clicks the window's Help button.
        /// </summary>
        public static void ClickHelp(Form form)
        {
            ((Button)form.GetType().GetField("btnHelp", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
        }
    }
}
