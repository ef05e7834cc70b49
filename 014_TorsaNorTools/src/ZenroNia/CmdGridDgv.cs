/*
 * Extends DataGridView into a grid bound through its own BindingSource to a DataTable, with
 * columns added only through the Dodaj* helpers so each grid column's name, header and
 * DataPropertyName equal one table column name. Nastavi applies a fixed look and behaviour, binds
 * the table and hooks the edit, error and mouse handlers; OdstraniDataSource undoes the binding. A
 * dataSourceAttached flag and a quiet-mode flag decide whether SelectionChanged is passed on, and
 * the current-row queries return null or -1 while nothing is attached. An integer Status column is
 * drawn as an icon chosen from its bit flags, and an edit to any column named in
 * CriticalColumnsList raises CriticalColumnChanged. Filtering, deleting and bulk writes act on the
 * bound DataRows rather than on grid cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorsaNor.Tools.Properties;

/* Need to set some properties:
Behavior
AllowUserToResizeRows InFalse
AutoSizeColumnsMode To AllCells
AutoSizeRowsMode To None
RowHeadersWidthSizeMode InDisableResizing (otherwise header width may misalign with first column width)
Default Cell Style
WrapMode To False
Edit
EditMode To EditOnEnter (so can change cell immediately after 1st single click)
Select
SelectionMode To Cell For editing or FullRowSelect for row selection
Misc
ClipboardCopyMode To Disable
Appearance
GridColor To {195, 215, 240}
BackgroundColor <- SystemColors.ControlLightLight
Default Cell Style Appearance Cell Font For font of stretched other cells
ForeColor To 'Black'
BackColor <- 'White'
SelectionForeColor <- 'Black'
SelectionBackColor <- {230, 235, 255}
Font <- 'Segoe UI'; 9pt
AutoGenerateColumns = false            */

namespace TorsaNor.Tools.ZenroNia
{
    public class CmdGridDgv : DataGridView
    {

        //text constants
        private const string MsgBoxTitle = "Bad input data";

        //public data holder codes
        public class DataStatusFlags
        {
            /// <summary>
            /// Bit values, so one status can hold several at once; for example Edit | Error is 5,
            /// and Ok, being 0, means no bit is set.
            /// </summary>
            public const int Ok = 0;
            public const int Edit = 1;
            public const int Warning = 2;
            public const int Error = 4;
            /// <summary>
            /// Suppress outranks every other bit when the status icon is chosen, so 12 (Error |
            /// Suppress) shows the suppress icon.
            /// </summary>
            public const int Suppress = 8;
        }
        /// <summary>
        /// Must equal both the grid column's Name and the DataTable column name, because
        /// OnCellFormatting matches the grid column and StatusToggleSuppressSelected indexes the
        /// DataRow with it.
        /// </summary>
        private const string StatusColumnName = "Status";


        //local object
        protected System.Windows.Forms.BindingSource binding;
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;


        //local flags
        private bool dataSourceAttached = false;
        /// <summary>
        /// Set by BeginQuietMode and cleared by EndQuietMode and by Nastavi; while it is set,
        /// OnSelectionChanged drops the event.
        /// </summary>
        private bool isInQuiteMode;


        public CmdGridDgv()
        {
            InitializeComponent();
        }


        //overridden method to disable sorting
        private bool allowSorting = false;
        /// <summary>
        /// No sorting; can be enabled by setting AllowSoring property to true
        /// </summary>
        public override void Sort(DataGridViewColumn dataGridViewColumn,
                                              ListSortDirection direction)
        {
            // Any call to this overload is ignored unless AllowSorting has been set to true.
            if (allowSorting) base.Sort(dataGridViewColumn, direction);
        }

        //image objects for status
        Image statusImageNull = Resources.StatusDataNull;
        /// <summary>
        /// Each grid instance reads these images from the project resources once and reuses them
        /// for every formatted status cell.
        /// </summary>
        Image statusImageOk = Resources.StatusDataOk;
        Image statusImageWarning = Resources.StatusDataWarning;
        Image statusImageError = Resources.StatusDataError;
        Image statusImageSuppress = Resources.StatusDataSuppress;
        Image statusImageEdit = Resources.StatusDataEdit;

        //cell format changing - for Status image set only
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            // Only cells of the column named Status are rewritten; the stored integer is replaced
            // by an image before the base handler runs.
            if (this.Columns[e.ColumnIndex].Name == StatusColumnName)
            {
                // A value that is not an Int32, such as DBNull or a long, shows the null icon.
                if (e.Value.GetType() != typeof(System.Int32))
                {
                    e.Value = statusImageNull;
                }
                else
                {
                    int status = Convert.ToInt32(e.Value);
                    // Checks run from highest priority down: negative, Suppress, Edit, Error,
                    // Warning, then exactly 0; for example 6 (Warning | Error) shows the error
                    // icon and 3 (Edit | Warning) the edit icon.
                    if (status < 0)
                    {
                        e.Value = statusImageNull;
                    }
                    else
                    {
                        //set suppress as first with high priority
                        if ((status & DataStatusFlags.Suppress) > 0)
                        {
                            e.Value = statusImageSuppress;
                        }
                        else
                        {
                            if ((status & DataStatusFlags.Edit) > 0)
                            {
                                e.Value = statusImageEdit;
                            }
                            else
                            {
                                if ((status & DataStatusFlags.Error) > 0)
                                {
                                    e.Value = statusImageError;
                                }
                                else
                                {
                                    if ((status & DataStatusFlags.Warning) > 0)
                                    {
                                        e.Value = statusImageWarning;
                                    }
                                    else
                                    {
                                        if (status == 0)
                                        {
                                            e.Value = statusImageOk;
                                        }
                                        else
                                        {
                                            // Reached when none of the four bits is set but the
                                            // value is not 0, for example 16.
                                            e.Value = statusImageNull;  //unknown, following hexa bits
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Runs after e.Value has been replaced, so the base handler and any CellFormatting
            // subscribers see the image.
            base.OnCellFormatting(e);
        }

        //waiting for critical sub/main variable cells to update
        public List<string> CriticalColumnsList = new List<string>();
        public event EventHandler CriticalColumnChanged;
        /// <summary>
        /// Raised with empty arguments rather than the edit's arguments, so handlers are not told
        /// which cell changed.
        /// </summary>
        protected virtual void OnCriticalColumnChanged(EventArgs e)
        {
            if (CriticalColumnChanged != null)
                CriticalColumnChanged(this, EventArgs.Empty);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            // Matching is by column Name; the break raises the event at most once per edit, even
            // if a name appears twice in the list.
            foreach (string columnName in CriticalColumnsList)
            {
                if (this.Columns[e.ColumnIndex].Name == columnName)
                {
                    OnCriticalColumnChanged(EventArgs.Empty);
                    break;
                }
            }

            // The base call raises CellEndEdit, so its subscribers, including
            // SimpleDataGridView_CellEndEdit, run after the CriticalColumnChanged handlers.
            base.OnCellEndEdit(e);
        }

        //selection change allowed
        protected override void OnSelectionChanged(EventArgs e)
        {
            // The event is dropped, not deferred, so RaiseOnSelectionChanged can send a single
            // notice once EndQuietMode has been called.
            if (dataSourceAttached && !isInQuiteMode)   //allow event only if attached
            {                                           //...and is in non-quite mode
                base.OnSelectionChanged(e);
            }
        }

        public int StatusOk()
        {
            return DataStatusFlags.Ok;
        }
        public int StatusEdit()
        {
            return DataStatusFlags.Edit;
        }
        /// <summary>
        /// Flips only the Suppress bit and keeps the rest: 3 gives 11, and 11 gives 3.
        /// </summary>
        public int StatusToggleSuppress(int status)
        {
            if ((status & DataStatusFlags.Suppress) == 0)   //not set, add it
            {
                return status | DataStatusFlags.Suppress;
            }
            else                                            //seted, remove it
            {
                return status & ~DataStatusFlags.Suppress;
            }
        }
        public bool IsSuppressed(int status)
        {
            return (status & DataStatusFlags.Suppress) != 0;
        }
        /// <summary>
        /// Reads Status from each selected row's DataRow and writes back the toggled value; the
        /// grid then reformats the cell, so the icon switches between suppress and whatever the
        /// remaining bits select. Every selected row needs an integer Status and a DataRowView
        /// behind it.
        /// </summary>
        public void StatusToggleSuppressSelected()
        {
            foreach (DataGridViewRow row in this.SelectedRows)
            {
                DataRow rowData = ((DataRowView)row.DataBoundItem).Row;
                int status = Convert.ToInt32(rowData[StatusColumnName]);
                rowData[StatusColumnName] = StatusToggleSuppress(status);
            }
        }




        //=============================================
        // public methods
        //---------------------------------------------
        public void Nastavi(DataTable table, bool allowDelete, bool allowMultiSelect)
        {
            // Style is applied first, so AutoGenerateColumns is already false when DataSource is
            // assigned and only columns added by the Dodaj* methods are shown.
            this.NastaviStil(allowDelete, allowMultiSelect);

            // A new BindingSource is created on each call; filtering, EndEdit and the current-row
            // queries all go through it.
            binding = new BindingSource();

            binding.DataSource = table;

            this.DataSource = binding;
            // Set only after DataSource is assigned, so on a first attach the selection changes
            // raised during binding are not passed on.
            this.dataSourceAttached = true;
            this.isInQuiteMode = false;

            // Hooks the handlers for right click, end of edit, data errors and mouse leave.
            this.AddEvents();
        }

        public bool AllowSorting
        {
            get { return allowSorting; }
            set { allowSorting = value; }
        }

        /// <summary>
        /// Applies in code the settings listed at the top of the file, plus the caller's delete and
        /// multi-select choices.
        /// </summary>
        private void NastaviStil(bool allowDelete, bool allowMultiSelect)
        {
            this.AllowUserToAddRows = false;         // Hide the new row.
            this.AllowUserToDeleteRows = allowDelete;     // Disable deletion.
            this.MultiSelect = allowMultiSelect;        // Multiple selections are not allowed.
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            this.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.AllowUserToResizeRows = false;
            this.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.EditMode = DataGridViewEditMode.EditOnEnter;
            // With FullRowSelect, clicked rows appear in SelectedRows, which
            // StatusToggleSuppressSelected reads.
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.BorderStyle = BorderStyle.Fixed3D;

            this.GridColor = Color.FromArgb(195, 215, 240);
            this.BackgroundColor = SystemColors.ControlLightLight;
            this.DefaultCellStyle.ForeColor = Color.Black;
            this.DefaultCellStyle.BackColor = Color.White;
            this.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.DefaultCellStyle.SelectionBackColor = Color.FromArgb(230, 235, 255);
            this.DefaultCellStyle.Font = new Font("Segoe UI", 9.0F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(238));
            this.AutoGenerateColumns = false;
        }

        //---------------------------------------------
        private void AddEvents()
        {
            this.CellMouseClick += new DataGridViewCellMouseEventHandler(SimpleDataGridView_CellMouseClick);
            this.CellEndEdit += new DataGridViewCellEventHandler(SimpleDataGridView_CellEndEdit);
            this.DataError += new DataGridViewDataErrorEventHandler(SimpleDataGridView_DataError);
            this.MouseLeave += new EventHandler(GridViewSimple_MouseLeave);
        }

        /// <summary>
        /// Handles DataError for a value the grid cannot convert or commit; after the message, the
        /// editor holds an empty string instead of the rejected text.
        /// </summary>
        private void SimpleDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // While a cell is being edited, its typed text is read before the editor is cleared so
            // the message can show it.
            string badText = this.EditingControl?.Text;
            if (this.EditingControl != null) this.EditingControl.Text = string.Empty;
            MessageBox.Show("Bad input data: " + badText + Environment.NewLine + e.Exception.Message,
                MsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void SimpleDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            TryEndEdit();
        }

        private void SimpleDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click starts editing the current cell; the false argument leaves the
                // existing text unselected.
                this.BeginEdit(false);
            }
        }

        private void GridViewSimple_MouseLeave(object sender, EventArgs e)
        {
            // Moving the mouse out of the grid commits any pending edit, so a value that was typed
            // but not confirmed still reaches the DataRow.
            TryEndEdit();
        }

        private void TryEndEdit()
        {
            try
            {
                // The grid edit is ended first so the cell value reaches the bound row, then
                // binding.EndEdit commits that row's pending edit to the DataTable; a failure at
                // either step is shown in a message instead of being thrown.
                this.EndEdit();
                binding.EndEdit();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Bad cell data. Correct." + Environment.NewLine + ex.Message,
                    MsgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }


        /// <summary>
        /// Expects DataSource to be the BindingSource set by Nastavi; any other source type makes
        /// the cast throw.
        /// </summary>
        private System.Windows.Forms.BindingSource VezniVir
        {
            get { return (System.Windows.Forms.BindingSource)this.DataSource; }
        }
        private DataRowView PogledTrenutneVrstice
        {
            // Current is a DataRowView because the BindingSource wraps a DataTable.
            get { return (DataRowView)this.VezniVir.Current; }
        }


        //---------------------------------------------
        public void CistiStolpce()
        {
            // Removes only the grid's columns; the bound table keeps its own.
            this.Columns.Clear();
        }

        //---------------------------------------------
        public void BeginQuietMode()
        {
            isInQuiteMode = true;
        }

        //---------------------------------------------
        public void EndQuietMode()
        {
            isInQuiteMode = false;
        }
        
        //---------------------------------------------
        public void RaiseOnSelectionChanged()
        {
            // Goes through the same gate as any other selection change, so it has no effect while
            // quiet mode is on or nothing is attached.
            OnSelectionChanged(EventArgs.Empty);
        }
        
        //---------------------------------------------
        public bool IsEmpty()
        {
            // Counts grid rows, so rows hidden by a filter or deleted from the table are not
            // counted.
            return this.Rows.Count == 0;
        }

        #region Selekcije indeksov vrstic

        //---------------------------------------------
        public void BrisiIzbraneVrstice()
        {
            // Walks from the last row to the first because Delete takes the row out of the bound
            // view and the grid, which would shift the indices of rows a forward loop had not yet
            // visited.
            for (int i = this.Rows.Count - 1; i >= 0; i += -1)
            {
                if (this.Rows[i].Selected)
                {
                    DataRowView rowView = (DataRowView)(this.Rows[i].DataBoundItem);
                    rowView.Row.Delete();
                }
            }
        }

        //---------------------------------------------
        public void IzberiNastaviTrenutnoVrstico(int position)
        {
            // position must be a valid row index; the binding's current row is moved there and
            // that row is marked selected.
            VezniVir.Position = position;
            Rows[position].Selected = true;
        }

        //---------------------------------------------
        public void IzberiNastaviZadnjoVrstico()
        {
            // On an empty grid position is -1, so at least one row is needed.
            int position = this.RowCount - 1;
            VezniVir.Position = position;
            Rows[position].Selected = true;
        }

        //---------------------------------------------
        public void IzberiTrenutnoVrstico()
        {

            // Clears the selection first so only the current row ends up selected; with Position
            // -1 nothing stays selected.
            foreach (DataGridViewRow row in this.SelectedRows)
            {
                row.Selected = false;
            }

            int position = VezniVir.Position;

            if (position >= 0)
            {
                Rows[position].Selected = true;
            }
        }
        #endregion



        #region Prenos stringov

        //---------------------------------------------
        public List<DataRow> SelectedRowsList()
        {
            List<DataRow> rowList = new List<DataRow>();
            // Walks Rows rather than SelectedRows, so the list follows grid order rather than the
            // order in which rows were selected.
            foreach (DataGridViewRow row in this.Rows)
            {
                if (row.Selected)
                {
                    DataRow rowData = ((DataRowView)row.DataBoundItem).Row;
                    rowList.Add(rowData);
                }
            }
            return rowList;
        }

        //---------------------------------------------
        public List<string> ColumnsList()
        {
            List<string> columnList = new List<string>();
            foreach (DataGridViewColumn column in this.Columns)
            {
                // Lists only columns that accept writes, that is, the names SetDataInSelectedRows
                // will not reject as protected.
                if (!column.ReadOnly)
                {
                    columnList.Add(column.Name);
                }
            }
            return columnList;
        }

        //---------------------------------------------
        public void SetDataInSelectedRows(string column, string value)
        {
            foreach (DataGridViewRow row in this.Rows)
            {
                if (row.Selected)
                {
                    // Rows handled before a read-only cell keep the new value, and the exception
                    // stops the rest; converting the string to the column's type is left to
                    // DataRow.
                    if (row.Cells[column].ReadOnly)
                    {
                        throw new Exception("The column '" + column + "' is protected.");
                    }
                    DataRow rowData = ((DataRowView)row.DataBoundItem).Row;
                    rowData[column] = value;
                }
            }
        }


        #endregion

        #region Pasice za delo z DataSource in vezniki

        //---------------------------------------------
        public void OdstraniDataSource()
        {
            // The flag is cleared before unbinding, so selection changes raised while DataSource
            // goes to null are dropped.
            dataSourceAttached = false;
            this.DataSource = null;
            if (binding != null)
            {
                binding.Dispose();
                binding = null;
            }
        }

        //---------------------------------------------
        public bool DataSourceAttached
        {
            get { return this.dataSourceAttached; }
        }

        //---------------------------------------------
        public BindingSource VezniVirGrida()
        {
            return VezniVir;
        }

        //---------------------------------------------
        public DataRow TrenutnaVrstica()
        {
            // Returns null while detached or when there is no current row, so callers need no
            // separate check.
            if (!dataSourceAttached || this.VezniVir.Current == null)
            {
                return null;
            }
            return this.PogledTrenutneVrstice.Row;
        }

        //---------------------------------------------
        public DataRow TrenutnaEdinaIzbranaVrstica()
        {
            if (!dataSourceAttached || this.VezniVir.Current == null)
            {
                return null;
            }

            int position = VezniVir.Position;

            // The current row is returned only when it is selected and no other row is; for
            // example, the current row selected together with one more gives a count of 2 and
            // null.
            if (this.Rows[position].Selected 
             && this.Rows.GetRowCount(DataGridViewElementStates.Selected) == 1)
            {
                return this.PogledTrenutneVrstice.Row;
            }
            else
            {
                return null;
            }
        }

        //---------------------------------------------
        public int IndeksTrenutneVrstice()
        {
            // -1 stands for no current row, the same value Position holds when nothing is current.
            return !dataSourceAttached || this.VezniVir.Current == null
                ? -1
                : VezniVir.Position;
        }

        //---------------------------------------------
        public bool ImaEnoIzbrano()
        {
            return dataSourceAttached
                && this.Rows.GetRowCount(DataGridViewElementStates.Selected) == 1;
        }

        //---------------------------------------------
        public bool ImaIzbrane()
        {
            return dataSourceAttached
                && this.Rows.GetRowCount(DataGridViewElementStates.Selected) > 0;
        }

        //---------------------------------------------
        public void SetNoCurrent()
        {
            // Requires an attached source, since VezniVir is read without a check.
            this.VezniVir.Position = -1;
        }
        
        //---------------------------------------------
        public void SetLastCurrent()
        {
            // With an empty source this sets Position to -1.
            this.VezniVir.Position = this.VezniVir.Count - 1;
        }

        #endregion



        //---------------------------------------------
        public void FilterByColumn(int columnInx, string filterTxt)
        {
            string column = Columns[columnInx].Name;
            // Replaces any earlier filter with a substring match on the column's name, which for
            // columns from the Dodaj* methods is also the table column name; for example, column
            // Name with text a*b'c gives Name LIKE '*a[*]b''c*'.
            binding.Filter = column + " LIKE '*" + EscapeLikeValue(filterTxt) + "*'";
        }

        //escape quotes and wildcard characters for filter expression
        private static string EscapeLikeValue(string value)
        {
            // In DataColumn expressions * and % are wildcards and [ ] are brackets, so each is
            // wrapped in brackets to match itself, and a quote is doubled to stay inside the
            // string literal; null is treated as empty.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in value ?? string.Empty)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }


        //---------------------------------------------
        private DataGridViewTextBoxColumn NovTxtStolpec(string mapping)
        {
            // Name, DataPropertyName and HeaderText all take the mapping, so the table column name
            // is also the name used by the lookups in this class.
            return new DataGridViewTextBoxColumn
            {
                Name = mapping,
                DataPropertyName = mapping,
                HeaderText = mapping,
                MinimumWidth = 50
            };
        }
        public void DodajTxtStolpec(string mapping)
        {
            DataGridViewTextBoxColumn c = NovTxtStolpec(mapping);

            Columns.Add(c);
        }
        public void DodajTxtStolpecF(string mapping)
        {
            DataGridViewTextBoxColumn c = NovTxtStolpec(mapping);
            // A frozen column keeps its place during horizontal scrolling, and WinForms also
            // freezes every column to its left, so frozen columns belong at the start.
            c.Frozen = true;

            Columns.Add(c);
        }
        public void DodajTxtStolpecC(string mapping)
        {
            DataGridViewTextBoxColumn c = NovTxtStolpec(mapping);
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            Columns.Add(c);
        }
        public void DodajTxtStolpecRight(string mapping)
        {
            DataGridViewTextBoxColumn c = NovTxtStolpec(mapping);
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            Columns.Add(c);
        }
        public void DodajTxtStolpecRO(string mapping)
        {
            DataGridViewTextBoxColumn c = NovTxtStolpec(mapping);
            // Read-only columns share the steel-blue-on-white-smoke look and are left out of
            // ColumnsList.
            c.ReadOnly = true;
            c.DefaultCellStyle.ForeColor = Color.SteelBlue;
            c.DefaultCellStyle.BackColor = Color.WhiteSmoke;

            Columns.Add(c);
        }
        public void DodajTxtStolpecROF(string mapping)
        {
            DataGridViewTextBoxColumn c = NovTxtStolpec(mapping);
            c.ReadOnly = true;
            c.DefaultCellStyle.ForeColor = Color.SteelBlue;
            c.DefaultCellStyle.BackColor = Color.WhiteSmoke;
            c.Frozen = true;

            Columns.Add(c);
        }
        public void DodajTxtStolpecROC(string mapping)
        {
            DataGridViewTextBoxColumn c = NovTxtStolpec(mapping);
            c.ReadOnly = true;
            c.DefaultCellStyle.ForeColor = Color.SteelBlue;
            c.DefaultCellStyle.BackColor = Color.WhiteSmoke;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            Columns.Add(c);
        }


        //---------------------------------------------
        private DataGridViewTextBoxColumn NovKeyStolpec(string mapping)
        {
            // Key columns are read-only, frozen and drawn in violet-red, so they stay visible
            // while scrolling.
            return new DataGridViewTextBoxColumn
            {
                Name = mapping,
                DataPropertyName = mapping,
                HeaderText = mapping,
                MinimumWidth = 50,
                ReadOnly = true,
                DefaultCellStyle =
                        {
                            ForeColor = Color.MediumVioletRed,
                            BackColor = Color.WhiteSmoke
                        },
                Frozen = true
            };
        }
        public void DodajKeyStolpec(string mapping)
        {
            DataGridViewTextBoxColumn c = NovKeyStolpec(mapping);

            Columns.Add(c);
        }
        public void DodajKeyStolpecC(string mapping)
        {
            DataGridViewTextBoxColumn c = NovKeyStolpec(mapping);
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            Columns.Add(c);
        }



        //---------------------------------------------
        private DataGridViewTextBoxColumn NovFltStolpec(string mapping)
        {
            // G4 shows four significant digits, for example 3.14159 as 3.142 and 12345.6 as
            // 1.235E+04; the format applies only to numeric cell values.
            return new DataGridViewTextBoxColumn
            {
                Name = mapping,
                DataPropertyName = mapping,
                HeaderText = mapping,
                MinimumWidth = 50,
                DefaultCellStyle =
                        {
                            Format = "G4",
                            ForeColor = Color.Blue
                        }
            };
        }
        public void DodajFltStolpecG4(string mapping)
        {
            DataGridViewTextBoxColumn c = NovFltStolpec(mapping);

            Columns.Add(c);
        }
        public void DodajFltStolpecG4Left(string mapping)
        {
            DataGridViewTextBoxColumn c = NovFltStolpec(mapping);
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            Columns.Add(c);
        }
        public void DodajFltStolpecN1RO(string mapping)
        {
            DataGridViewTextBoxColumn c = NovFltStolpec(mapping);
            // N1 gives one fixed decimal with group separators of the current culture, for example
            // 1234.56 as 1,234.6 under an English culture.
            c.DefaultCellStyle.Format = "N1";
            c.DefaultCellStyle.ForeColor = Color.SteelBlue;
            c.DefaultCellStyle.BackColor = Color.WhiteSmoke;
            c.ReadOnly = true;

            Columns.Add(c);
        }
        public void DodajFltStolpecG4RO(string mapping)
        {
            DataGridViewTextBoxColumn c = NovFltStolpec(mapping);
            c.DefaultCellStyle.ForeColor = Color.SteelBlue;
            c.DefaultCellStyle.BackColor = Color.WhiteSmoke;
            c.ReadOnly = true;

            Columns.Add(c);
        }
        public void DodajFltStolpecN4RO(string mapping)
        {
            DataGridViewTextBoxColumn c = NovFltStolpec(mapping);
            c.DefaultCellStyle.Format = "N4";
            c.DefaultCellStyle.ForeColor = Color.SteelBlue;
            c.DefaultCellStyle.BackColor = Color.WhiteSmoke;
            c.ReadOnly = true;

            Columns.Add(c);
        }
        //---------------------------------------------
        private DataGridViewCheckBoxColumn NovBoolStolpec(string mapping)
        {
            return new DataGridViewCheckBoxColumn
            { 
                Name = mapping, 
                DataPropertyName = mapping,
                HeaderText = mapping,
                MinimumWidth = 40
            };
        }
        public void DodajBoolStolpec(string mapping)
        {
            DataGridViewCheckBoxColumn c = NovBoolStolpec(mapping);

            Columns.Add(c);
        }
        public void DodajBoolStolpecRO(string mapping)
        {
            DataGridViewCheckBoxColumn c = NovBoolStolpec(mapping);
            c.ReadOnly = true;
            c.DefaultCellStyle.ForeColor = Color.SteelBlue;
            c.DefaultCellStyle.BackColor = Color.WhiteSmoke;

            Columns.Add(c);
        }
        

        //---------------------------------------------
        private DataGridViewImageColumn NovImageStolpec(string mapping)
        {
            // Image is what cells show while their value is not set; Status cells get their icon
            // from OnCellFormatting.
            return new DataGridViewImageColumn
            {
                Name = mapping,
                DataPropertyName = mapping,
                HeaderText = mapping,
                MinimumWidth = 50,
                Image = statusImageOk,
                ImageLayout = DataGridViewImageCellLayout.Normal,
                DefaultCellStyle = { BackColor = Color.WhiteSmoke },
                Frozen = true,
                ReadOnly = true
            };
        }
        public void DodajImageStolpec(string mapping)
        {
            DataGridViewImageColumn c = NovImageStolpec(mapping);

            Columns.Add(c);
        }
        public void DodajImageStolpec(string mapping, string header)        //with header change
        {
            DataGridViewImageColumn c = NovImageStolpec(mapping);
            // Only the header changes; Name and DataPropertyName keep the mapping, so a Status
            // column still matches StatusColumnName.
            c.HeaderText = header;

            Columns.Add(c);
        }


        //---------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
