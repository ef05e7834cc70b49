/*
 * Checks the rules of the custom controls the tool windows are built from. These are the progress
 * bar's and spin box's clamping, the flagged list box's bit mask, and the command grid's behavior
 * when unbound, its read-only N4 column and its data-error report. The last test covers suspending
 * and restoring a grid's data source. The assembly attribute below turns off xUnit's parallel test
 * runs for this whole assembly, so tests that touch windows and the shared static session do not
 * run at the same time.
 */
using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RalnoVio.ZenroNia;
using TorsaNor.Tools.ZenroNia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tools.Tests
{
    /// <summary>
    /// The control rules the tool windows rest on.
    /// </summary>
    public class ControlRuleTests
    {
        [Fact]
        public void ColorProgressBar_KeepsValueWithinMinimumAndMaximum()
        {
            using (var pb = new ColorProgressBar { Minimum = 0, Maximum = 100 })
            {
                // FeaImproveFrm's convergence index can exceed 100 after a successful run.
                pb.Value = 105;
                Assert.Equal(100, pb.Value);
                pb.Value = -3;
                Assert.Equal(0, pb.Value);
                pb.Value = 60;
                // Lowering Maximum below the current value pulls the value down with it: 60
                // becomes 50.
                pb.Maximum = 50;
                Assert.Equal(50, pb.Value);
            }
        }

        [Fact]
        public void EngSpinFlt_ClampsToLimitsAndShowsItsFormat()
        {
            // The invariant culture makes the expected texts use a period as the decimal
            // separator.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            using (var sp = new EngSpinFlt())
            {
                // OptTConDataFrm's draft angle: 0..15.
                sp.LowLimit = 0.0f;
                sp.UppLimit = 15.0f;
                // Values outside the limits are clamped: 20 becomes the upper limit 15, and -1
                // becomes the lower limit 0.
                sp.ValueFlt = 20.0f;
                Assert.Equal(15.0f, sp.ValueFlt);
                sp.ValueFlt = -1.0f;
                Assert.Equal(0.0f, sp.ValueFlt);

                // FormatFixN2 shows two decimals, so 1.5 is shown as "1.50".
                sp.ValueFormat = EngSpinFlt.FormatFixN2;
                sp.ValueFlt = 1.5f;
                Assert.Equal("1.50", sp.Text);
                // The text is rounded, the value keeps its digits.
                sp.ValueFlt = 1.234f;
                Assert.Equal("1.23", sp.Text);
                Assert.Equal(1.234f, sp.ValueFlt);
            }
        }

        [Fact]
        public void BitFlaggedCheckedListBox_MasksFlagsToItsItems()
        {
            using (var lb = new BitFlaggedCheckedListBox())
            {
                lb.Items.AddRange(new object[] { "M1", "M2", "M3" });
                int changed = 0;
                lb.CheckedStateChanged += (s, e) => changed++;

                // Bit 3 has no item and is dropped; setting from flags raises no change.
                lb.UpdateFromFlags(0b1101);
                Assert.Equal(0b101L, lb.ListCheckFlags);
                Assert.True(lb.GetItemChecked(0) && !lb.GetItemChecked(1) && lb.GetItemChecked(2));
                Assert.Equal(0, changed);

                // A check outside UpdateFromFlags recomputes the flags and raises the change.
                lb.SetItemChecked(1, true);
                Assert.Equal(0b111L, lb.ListCheckFlags);
                Assert.Equal(1, changed);
            }
        }

        [Fact]
        public void CmdGridDgv_HasNoCurrentRowWhenUnbound()
        {
            using (var grid = new CmdGridDgv())
            {
                // With no data source, both row getters return null and the current index is -1.
                Assert.Null(grid.TrenutnaVrstica());
                Assert.Null(grid.TrenutnaEdinaIzbranaVrstica());
                Assert.Equal(-1, grid.IndeksTrenutneVrstice());

                var table = new DataTable();
                table.Columns.Add("Name", typeof(string));
                table.Rows.Add("a");
                // The grid is bound to a one-row table and unbound again; it must return to the
                // unbound answers.
                grid.DodajTxtStolpec("Name");
                grid.Nastavi(table, false, false);
                grid.OdstraniDataSource();

                Assert.Null(grid.TrenutnaVrstica());
                Assert.Equal(-1, grid.IndeksTrenutneVrstice());
            }
        }

        [Fact]
        public void CmdGridDgv_ReadOnlyN4ColumnAndDataErrorOutsideAnEdit()
        {
            using (var form = new Form())
            {
                var grid = new CmdGridDgv();
                form.Controls.Add(grid);
                // The N4RO column helper makes the column read-only and formats it with four
                // decimals.
                grid.DodajFltStolpecN4RO("Volume");
                Assert.True(grid.Columns["Volume"].ReadOnly);
                Assert.Equal("N4", grid.Columns["Volume"].DefaultCellStyle.Format);

                // A value that fails while no cell is being edited (formatting) is reported too.
                var boxes = ToolSession.OpenAndClose(form, () => typeof(CmdGridDgv)
                    .GetMethod("SimpleDataGridView_DataError", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { grid, new DataGridViewDataErrorEventArgs(new FormatException("not a number"), 0, 0, DataGridViewDataErrorContexts.Formatting) }));
                Assert.Contains(boxes, b => b.Contains("not a number"));
            }
        }

        [Fact]
        public void DataGridViewEng_SuspendedSourceRaisesNothingAndComesBackAtItsRow()
        {
            using (var form = new Form())
            using (var grid = new DataGridViewEng())
            {
                // RunRespFrm's combined mode detaches its load case grid and selected mode brings it back.
                form.Controls.Add(grid);
                // The form is shown so the grid is live before it is bound and its current cell is
                // set.
                form.Show();
                var table = new DataTable();
                table.Columns.Add("Name", typeof(string));
                table.Rows.Add("a");
                table.Rows.Add("b");
                grid.DodajTxtStolpec("Name");
                grid.Nastavi(table, false, false);
                // The current row is the second one, index 1.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                int changed = 0;
                // The handler is attached after the current cell is set, so it counts only what
                // suspending and restoring raise.
                grid.SelectionChanged += (s, e) => changed++;

                grid.SuspendirajDataSource(true);
                // Suspending twice is not counted: the single restore below is enough to bring the
                // rows back.
                grid.SuspendirajDataSource(true);
                Assert.Equal(0, grid.RowCount);
                grid.SuspendirajDataSource(false);

                // Restoring raises no SelectionChanged, brings both rows back, and puts the
                // current row back at index 1.
                Assert.Equal(0, changed);
                Assert.Equal(2, grid.RowCount);
                Assert.Equal(1, grid.IndeksTrenutneVrstice());
                form.Close();
            }
        }
    }
}
