/*
 * Wraps a CmdGridDgv grid under a toolstrip whose buttons either act on the grid directly
 * (suppress toggle, sort toggle, delete, set data, copy to clipboard) or raise events (add new,
 * add copy, suppress, delete, paste) for the host to handle. The host calls ShowCommands first,
 * then SetSortColumns and AttachDataTable. After that, UpdateMenuCommands keeps the buttons in
 * step with the grid's selection. Paste parses the clipboard into ClipboardDataLines before
 * raising GetFromClipboard, and the host reads the parsed lines back through the GetClipboard
 * methods while it handles the event. Commands that add or remove rows run between BeginQuietMode
 * and EndQuietMode on the grid, then call RaiseOnSelectionChanged once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TorsaNor.Sys;
using TorsaNor.Tools.Properties;

namespace TorsaNor.Tools.ZenroNia
{
    public partial class CmdGrid : UserControl
    {
        public CmdGrid()
        {
            InitializeComponent();
            LocalizeComponent();
            tsMain.MouseEnter += tsMain_MouseEnter;
        }


        private void tsMain_MouseEnter(object sender, EventArgs e)
        {
            //Ukaz toolstrip naj dobi fokus, da ne mislimo, da so na voljo komande, ki pa so za to širino skrite
            tsMain.Focus();
        }

        /// <summary>
        /// Only localization index 1 changes anything, through LocalizeComponentJp. Any other index
        /// keeps the English texts set in InitializeComponent.
        /// </summary>
        private void LocalizeComponent()
        {
            if (Config.UiLocalizationIndex == 1) LocalizeComponentJp();
        }

        /// <summary>
        /// A separator is shown only when its own group is shown and at least one button before it
        /// was requested, so the strip never starts with a separator. For example,
        /// ShowCommands(false, false, true, ...) shows the suppress button with no separator in
        /// front of it. Call this before AttachDataTable, because AttachDataTable fills the column
        /// list only when the set data button is visible.
        /// </summary>
        public void ShowCommands(bool addnew, bool addcopy, bool suppress, bool sort, bool deleterow, bool setdata, bool toclipboard, bool fromclipboard)
        {
            tsbAddNew.Visible = addnew;
            tsbAddCopy.Visible = addcopy;

            // This depends on suppress alone, so with suppress false and sort true the sort button
            // appears with no separator before it.
            separatorSuppress.Visible = (addnew || addcopy) && suppress;
            tsbSuppressRow.Visible = suppress;
            tsbSortRows.Visible = sort;

            separatorDelete.Visible = (addnew || addcopy || suppress || sort) && deleterow;
            tsbDeleteRow.Visible = deleterow;

            separatorSetData.Visible = (addnew || addcopy || suppress || sort || deleterow) && setdata;
            tscbColumn.Visible = setdata;
            tstxtData.Visible = setdata;
            tsbSetData.Visible = setdata;

            tsbCopyToClipboard.Visible = toclipboard;
            tsbGetFromClipboard.Visible = fromclipboard;
        }

        /// <summary>
        /// Column names used by the sort toggle, looked up in dgvMain.Columns by name.
        /// SetSortColumns must set them before the toggle is used.
        /// </summary>
        private string sortMasterColumn;
        private string sortSlaveColumn;

        public void SetSortColumns(string master, string slave)
        {
            sortMasterColumn = master;
            sortSlaveColumn = slave;
        }

        /// <summary>
        /// This hooks SelectionChanged to UpdateMenuCommands and sets the initial button states
        /// straight away.
        /// </summary>
        public void AttachDataTable(DataTable table, bool allowMultiSelect)
        {
            //VISIBILITY toggle singleselected in set pripadajocih ikon za brisanje
            dgvMain.Nastavi(table, false, allowMultiSelect);

            if (tsbSetData.Visible)
            {
                // The column list comes from ColumnsList on the grid, and the first entry is
                // selected so that set data always has a target column.
                tscbColumn.Items.AddRange(dgvMain.ColumnsList().ToArray());
                tscbColumn.SelectedIndex = 0; //Ob setdatapossible mora biti edina columna editable
            }
            UpdateMenuCommands();
            dgvMain.SelectionChanged += dgvMain_SelectionChanged;
        }

        private void dgvMain_SelectionChanged(object sender, EventArgs e)
        {
            UpdateMenuCommands();
        }

        /// <summary>
        /// When nothing is selected, every command that works on selected rows is disabled. An
        /// empty grid swaps the add new icon for its blinking image to prompt the first entry. The
        /// sort toggle and the column and value inputs stay usable either way.
        /// </summary>
        public void UpdateMenuCommands()
        {
            bool selected = dgvMain.ImaIzbrane();

            if (dgvMain.IsEmpty())
            {
                tsbAddNew.Image = Resources.RowAddNewBlink;
            }
            else
            {
                tsbAddNew.Image = Resources.RowAddNew;
            }

            tsbAddCopy.Enabled = selected;

            separatorSuppress.Enabled = selected;
            tsbSuppressRow.Enabled = selected;
            //tsbSortRows option untouched

            separatorDelete.Enabled = selected;
            tsbDeleteRow.Enabled = selected;

            //separatorSetData option untouched
            //tscbColumn option untouched
            //tstxtData option untouched
            tsbSetData.Enabled = selected;
        }

        //----------------------------------------------------------------
        #region Events
        //----------------------------------------------------------------
        public event EventHandler AddNewRow;
        //-----
        protected virtual void OnAddNewRow(EventArgs e) { if (AddNewRow != null) AddNewRow(this, EventArgs.Empty); }
        //-----
        private void tsbAddNewRow_Click(object sender, EventArgs e)
        {
            // The grid's quiet mode brackets the host's handler. Afterwards the selection change
            // is raised once, so that its handler here recomputes the button states from the final
            // selection.
            dgvMain.BeginQuietMode();
            OnAddNewRow(EventArgs.Empty);
            dgvMain.EndQuietMode();
            dgvMain.RaiseOnSelectionChanged();
        }
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        public event EventHandler AddRowCopy;
        //-----
        protected virtual void OnAddRowCopy(EventArgs e) { if (AddRowCopy != null) AddRowCopy(this, EventArgs.Empty); }
        //-----
        private void tsbAddRowCopy_Click(object sender, EventArgs e)
        {
            dgvMain.BeginQuietMode();
            OnAddRowCopy(EventArgs.Empty);
            dgvMain.EndQuietMode();
            dgvMain.RaiseOnSelectionChanged();
        }
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        public event EventHandler SuppressRow;
        //-----
        protected virtual void OnSuppressRow(EventArgs e) { if (SuppressRow != null) SuppressRow(this, EventArgs.Empty); }
        //-----
        private void tsbSuppressRow_Click(object sender, EventArgs e)
        {
            // The grid toggles the status of the selected rows before the event fires, so handlers
            // of SuppressRow already see the new state.
            dgvMain.StatusToggleSuppressSelected();
            OnSuppressRow(EventArgs.Empty);
        }
        //--------------------------------
        private void tsbSortRows_Click(object sender, EventArgs e)
        {
            // CheckOnClick flips Checked before Click runs, so Checked here is already the new
            // state. Checking sorts descending by the slave column, and unchecking sorts ascending
            // by the master column again.
            if (tsbSortRows.Checked)
            {
                dgvMain.AllowSorting = true;
                dgvMain.Sort(dgvMain.Columns[sortSlaveColumn], ListSortDirection.Descending);
            }
            else
            {
                dgvMain.Sort(dgvMain.Columns[sortMasterColumn], ListSortDirection.Ascending);
                dgvMain.AllowSorting = false; //CtrlGridView scrambla selection po TSB>Checko, þe je hkrati tudi AllowSorting
            }
        }
        //----------------------------------------------------------------
        //----------------------------------------------------------------
        public event EventHandler DeleteRow;
        //-----
        protected virtual void OnDeleteRow(EventArgs e) { if (DeleteRow != null) DeleteRow(this, EventArgs.Empty); }
        //-----
        private void tsbDeleteRow_Click(object sender, EventArgs e)
        {
            // The confirmation appears only when Config.UiEditConfirmDelete is set. Cancel returns
            // before any row changes.
            if (Config.UiEditConfirmDelete && MessageBox.Show("This will delete the selected rows." + Environment.NewLine + "Click OK to continue.", "RalnoVio", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel) return;
            dgvMain.BeginQuietMode();
            // Rows are deleted and the current row is selected before DeleteRow fires, all inside
            // quiet mode, so handlers see the grid after deletion.
            dgvMain.BrisiIzbraneVrstice();
            dgvMain.IzberiTrenutnoVrstico();
            OnDeleteRow(EventArgs.Empty);
            dgvMain.EndQuietMode();
            dgvMain.RaiseOnSelectionChanged();
        }
        //----------------------------------------------------------------
        private void tsbSetData_Click(object sender, EventArgs e)
        {
            // Any failure here is shown in a message box and leaves the rows as they were. This
            // covers a column list with no selected item and any exception thrown by
            // SetDataInSelectedRows. The value is trimmed and is at most 64 characters because of
            // the text box's MaxLength.
            try
            {
                string colname = tscbColumn.SelectedItem.ToString();
                string data = tstxtData.Text.Trim();
                dgvMain.SetDataInSelectedRows(colname, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        //----------------------------------------------------------------
        private void tsbCopyToClipboard_Click(object sender, EventArgs e)
        {
            try
            {
                // Both flags are true, so the header line and every row are copied, whether or not
                // they are selected.
                CopyDataGridViewToClipboard(dgvMain, true, true);
            }
            catch (Exception err)
            {
                MessageBox.Show("Error during copying data to clipboard." + Environment.NewLine + err.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        //----------------------------------------------------------------
        public event EventHandler GetFromClipboard;
        //-----
        protected virtual void OnGetFromClipboard(EventArgs e) { if (GetFromClipboard != null) GetFromClipboard(this, EventArgs.Empty); }
        //-----
        public string[] ClipboardDataLines;
        /// <summary>
        /// Pasted text is split only on Environment.NewLine, and fields only on tab. These are the
        /// same separators that CopyDataGridViewToClipboard writes on Windows, so copied data can
        /// be pasted back.
        /// </summary>
        static string[] LineSeparators = new string[] { Environment.NewLine };
        static char[] FieldSeparators = new char[] { '\t' };

        private void tsbGetFromClipboard_Click(object sender, EventArgs e)
        {
            if (!Clipboard.ContainsText(TextDataFormat.UnicodeText))
            {
                MessageBox.Show("Clipboard does not contain suitable data. Bad data object format." + Environment.NewLine + "Command will be canceled.", "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string clipboardTxt = Clipboard.GetText(TextDataFormat.UnicodeText);
            // Empty lines are dropped, so a trailing newline adds no line. The text
            // "A\tB\r\n1\t2\r\n" gives two lines: one header line and one data line.
            ClipboardDataLines = clipboardTxt.Split(LineSeparators, StringSplitOptions.RemoveEmptyEntries);

            // At least a header line and one data line are required. Otherwise no event is raised
            // and ClipboardDataLines keeps the lines just split.
            if (ClipboardDataLines.Length < 2)
            {
                MessageBox.Show("Clipboard does not contain suitable data. Missing header or data lines." + Environment.NewLine + "Command will be canceled.", "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            dgvMain.BeginQuietMode();
            OnGetFromClipboard(EventArgs.Empty);
            dgvMain.EndQuietMode();
            dgvMain.RaiseOnSelectionChanged();
        }

        /// <summary>
        /// The output is tab-separated text: one header line, then one line per row. Columns are
        /// walked in display order and only visible ones are written. The cellCount check puts a
        /// tab between cells but not before the first one.
        /// </summary>
        private void CopyDataGridViewToClipboard(DataGridView dgv, bool includeHeaders = true, bool allRows = true)
        {
            //Materijal uporabe iz tega
            //https://stackoverflow.com/questions/4279023/c-sharp-copy-paste-from-datagridview
            StringBuilder strB = new StringBuilder();
            Int32 cellCount = 0;

            DataGridViewColumn customCol = dgv.Columns.GetFirstColumn(DataGridViewElementStates.Visible);

            //First get the columns.
            if (includeHeaders)
            {
                while (customCol != null)
                {
                    if (cellCount > 0) strB.Append("\t");
                    strB.Append(customCol.HeaderText);
                    customCol = dgv.Columns.GetNextColumn(customCol, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                    cellCount++;
                }

                strB.Append("\r\n");
            }

            //Now get the rows.
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.Selected || allRows)
                {
                    cellCount = 0;
                    customCol = dgv.Columns.GetFirstColumn(DataGridViewElementStates.Visible);

                    while (customCol != null)
                    {
                        if (cellCount > 0) strB.Append("\t");
                        // A null cell value writes nothing, so the tab count and the column
                        // positions stay aligned.
                        if (row.Cells[customCol.Index].Value != null) strB.Append(row.Cells[customCol.Index].Value.ToString());
                        customCol = dgv.Columns.GetNextColumn(customCol, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                        cellCount++;
                    }

                    strB.Append("\r\n");
                }
            }

            //Put the text on the clipboard
            Clipboard.SetText(strB.ToString(), TextDataFormat.UnicodeText);
        }

        //----------------------------------------------------------------
        #endregion
        //----------------------------------------------------------------

        //----------------------------------------------------------------
        #region Custom
        //----------------------------------------------------------------
        [Browsable(true)]
        public string TitleText
        {
            get { return labelTitle.Text; }
            set { labelTitle.Text = value; }
        }
        //-----
        [Browsable(false)]
        public CmdGridDgv Grid
        {
            get { return dgvMain; }
        }
        public string[] GetClipboardHeaders()
        {
            // ClipboardDataLines stays null until a paste has passed the clipboard format check.
            // These readers are meant for use from a GetFromClipboard handler.
            // StringSplitOptions.None keeps empty fields, so "a\t\tc" gives three items and index
            // i always matches header i.
            return ClipboardDataLines[0].Split(FieldSeparators, StringSplitOptions.None);
        }

        public int GetClipboardLinesNumber()
        {
            // The header line is left out of the count. With three lines this returns 2, and the
            // valid data line ids are 1 and 2, because id 0 is the header.
            return ClipboardDataLines.Length - 1;
        }

        public string[] GetClipboardLineItems(int lineid)
        {
            return ClipboardDataLines[lineid].Split(FieldSeparators, StringSplitOptions.None);
        }
        //----------------------------------------------------------------
        #endregion
        //----------------------------------------------------------------

        #region Components to localize
        private void LocalizeComponentEn()
        {
            labelTitle.Text = "Title";
            tsbAddNew.Text = "Add new item";
            tsbAddCopy.Text = "Add copies of selected items";
            tsbSuppressRow.Text = "Suppress selected items toggle";
            tsbSortRows.Text = "Sort items toggle";
            tsbDeleteRow.Text = "Delete selected items";
            tsbGetFromClipboard.Text = "Paste from clipboard as new items";
            tsbCopyToClipboard.Text = "Copy all items to clipboard";
            tscbColumn.ToolTipText = "Select column";
            tstxtData.ToolTipText = "Enter data value";
            tsbSetData.Text = "Set data in selected items";
        }

        private void LocalizeComponentJp()
        {
            labelTitle.Text = "タイトル";
        }
        #endregion
    }
}
