/*
 * Checks that each tool window opens on a freshly prepared session, shows its Help, and closes
 * again. OpensAndCloses runs that cycle for each window; the message-box watchdog of
 * ToolSession.OpenAndClose makes any raised box a failure. A window's static IsNull property,
 * where it exists, must be false while shown and true after closing. The last tests open the
 * configurators' data dialogs and the constraints' data dialog from their editors, and check that
 * their controls write into the session's rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Tools;
using TorsaNor.Tools.ZenroNia;
using TorsaNor.Uti;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// Every tool window opens on a prepared session, shows its Help, and closes again.
    /// </summary>
    public class ToolWindowTests
    {
        /// <summary>
        /// Each window is constructed first, and then ToolSession.Prepare rebuilds the session
        /// before the window is shown, so every window gets its own fresh session.
        /// </summary>
        internal static void OpensAndCloses(params Func<Form>[] makers)
        {
            foreach (Func<Form> make in makers)
            {
                Form form = make();
                Type type = form.GetType();
                string name = type.Name;
                ToolSession.Prepare();
                // A window without a public static IsNull property is counted as open when shown.
                PropertyInfo isNull = type.GetProperty("IsNull", BindingFlags.Static | BindingFlags.Public);
                bool open = false, helpShown = false;
                var boxes = ToolSession.OpenAndClose(form, () =>
                {
                    open = isNull == null || !(bool)isNull.GetValue(null);
                    if (!open) return;
                    ToolSession.ClickHelp(form);
                    Application.DoEvents();
                    // Help counts as shown if any DDlgViewFrm is open after the click.
                    helpShown = Application.OpenForms.OfType<DDlgViewFrm>().Any();
                });
                // The failure message names the window and joins the texts of all collected boxes
                // with " | ".
                Assert.True(boxes.Count == 0, name + ": " + string.Join(" | ", boxes));
                Assert.True(open, name + " open");
                Assert.True(helpShown, name + " help");
                // Only windows with IsNull are checked as closed.
                if (isNull != null) Assert.True((bool)isNull.GetValue(null), name + " closed");
            }
        }

        [Fact]
        public void FeaModelEditors_OpenAndClose()
        {
            OpensAndCloses(() => new FeaCSysFrm(), () => new FeaCSysTraFrm(), () => new FeaMatFrm(),
                           () => new FeaSrfFrm(), () => new FeaLCaseFrm());

            // A model without imported load cases leaves the materials' work panel locked.
            ToolSession.Prepare();
            // With the imported load cases removed, the private pnlWork panel is read while the
            // window is open and must be disabled.
            Session.DsMain.LCasesImp.Clear();
            var mat = new FeaMatFrm();
            bool workEnabled = true;
            ToolSession.OpenAndClose(mat, () => workEnabled = ((Panel)typeof(FeaMatFrm).GetField("pnlWork", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mat)).Enabled);
            Assert.False(workEnabled);
        }

        [Fact]
        public void OptimizationEditors_OpenAndClose()
        {
            OpensAndCloses(() => new OptCfgFrm(), () => new OptRNodFrm(), () => new OptSRegFrm(),
                           () => new OptTConFrm());
        }

        [Fact]
        public void MeshTools_OpenAndClose()
        {
            OpensAndCloses(() => new HomeImpFrm(), () => new FeaCnvFrm(), () => new FeaCutFrm(),
                           () => new FeaImproveFrm(), () => new FeaMergeFrm(), () => new RunCleanFrm(),
                           () => new RunCutFrm(), () => new RunRefineFrm(), () => new RunSmoothFrm());
        }

        [Fact]
        public void RunAndExportTools_OpenAndClose()
        {
            OpensAndCloses(() => new RunSOpFrm(), () => new RunSetupFrm(), () => new RunLCasesFrm(),
                           () => new RunRespFrm(), () => new ExpMExpFrm(), () => new ExpRegFrm());
        }

        private static T Field<T>(object owner, string name) where T : class
        {
            // The `as` cast yields null when the field holds another type, instead of throwing.
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner) as T;
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            // Depth first: each control is yielded before its children, at any depth.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control cc in AllControls(c)) yield return cc;
            }
        }

        [Fact]
        public void DataDialogs_OpenFromTheirEditorsAndEditTheRow()
        {
            // Prepare makes three configurations in the order Solid, Shell, Lattice, so rows 0 to
            // 2 open the three dialogs in the order asserted below.
            ToolSession.Prepare();
            var cfg = new OptCfgFrm();
            var opened = new List<string>();
            var boxes = ToolSession.OpenAndClose(cfg, () =>
            {
                CmdGridDgv grid = Field<CmdGrid>(cfg, "cmg").Grid;
                for (int i = 0; i < 3; i++)
                {
                    grid.CurrentCell = grid.Rows[i].Cells[1];
                    Field<Button>(cfg, "btnCfgData").PerformClick();
                    Application.DoEvents();
                    // OfType also matches derived types, so each configurator's dialog is found as
                    // an OptCfgDataFrm. Single requires that only one is open at a time.
                    Form dlg = Application.OpenForms.OfType<OptCfgDataFrm>().Single();
                    opened.Add(dlg.GetType().Name);
                    // The first value of every configurator is its initial parameter.
                    AllControls(dlg).OfType<EngSpinFlt>().First().ValueFlt = 0.5f;
                    Assert.Equal(0.5f, Session.DsMain.Configs[i].IniTPar);
                    dlg.Close();
                    Application.DoEvents();
                }

                // The static flag is cleared first, so the assert below sees that the toggle set
                // it.
                OptCfgComFrm.BcFixedStatusChanged = false;
                Field<Button>(cfg, "btnCmnData").PerformClick();
                Application.DoEvents();
                Form cmn = Application.OpenForms.OfType<OptCfgComFrm>().Single();
                CheckBox bc = AllControls(cmn).OfType<CheckBox>().Single();
                bc.Checked = !bc.Checked;
                // Toggling the only check box writes BcFixed into the common configuration record.
                Assert.Equal(bc.Checked, Session.DsMain.ConfigsCmnRec.BcFixed);
                Assert.True(OptCfgComFrm.BcFixedStatusChanged);
                cmn.Close();
                Application.DoEvents();
                // The edits are rejected before the editor is closed.
                Session.DsZavrniSpremembe();
            });
            Assert.Empty(boxes);
            Assert.Equal(new[] { "OptCfgSolidFrm", "OptCfgShellFrm", "OptCfgLatFrm" }, opened);
            // All four data dialogs report closed once their editor is closed.
            Assert.True(OptCfgSolidFrm.IsNull && OptCfgShellFrm.IsNull && OptCfgLatFrm.IsNull && OptCfgComFrm.IsNull);

            // The constraints editor reuses the session prepared above without preparing it again.
            var tcon = new OptTConFrm();
            bool dataOpen = false;
            boxes = ToolSession.OpenAndClose(tcon, () =>
            {
                Field<Button>(tcon, "btnData").PerformClick();
                Application.DoEvents();
                dataOpen = !OptTConDataFrm.IsNull;
            });
            Assert.Empty(boxes);
            Assert.True(dataOpen);
        }
    }
}
