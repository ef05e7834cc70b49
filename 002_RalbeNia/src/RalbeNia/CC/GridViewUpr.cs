/*
 * A DataGridView subclass that gives forms one look and behaviour for tables of data rows, with
 * columns built by hand. A form calls ZacetneNastavitve to set the read-only, single-selection and
 * colour options. It then adds columns through the Dodaj methods, each of which wraps a private
 * factory that sets the data property, header, minimum width and, depending on the variant,
 * read-only or centring. Last, it binds a BindingSource as DataSource. TrenutnaVrstica and
 * VezniVirGrida read back through that BindingSource, so they depend on DataSource being one.
 */
#nullable disable
using System.Data;
using System.Windows.Forms;
using System.Drawing;

    namespace RalbeNia.CC
    {
        public class GridViewUpr : DataGridView
        {
            public GridViewUpr()
            {
            }

            /// <summary>
            /// Sets options for the whole grid. Because ReadOnly is set on the grid itself, no cell
            /// can be edited while it stays true, whatever the per-column flags say. AllCells
            /// sizing widens each column to its widest cell, header included, and the MinimumWidth
            /// set by the column factories is the floor.
            /// </summary>
            public void ZacetneNastavitve()
            {
                ReadOnly = true;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
                MultiSelect = false;
                DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                BorderStyle = BorderStyle.None;
                GridColor = Color.FromArgb(200, 220, 230);
                BackgroundColor = SystemColors.ControlLightLight;
                DefaultCellStyle.ForeColor = Color.Black;
                DefaultCellStyle.BackColor = Color.White;
                DefaultCellStyle.SelectionForeColor = Color.Black;
                DefaultCellStyle.SelectionBackColor = Color.FromArgb(190, 220, 255);
                AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(240, 245, 255);
                AutoGenerateColumns = true;

            }
        
            /// <summary>
            /// This is a direct cast, so it throws InvalidCastException if DataSource is another
            /// kind of object. It yields null when nothing is bound, and callers then fail on their
            /// next member access.
            /// </summary>
            private BindingSource VezniVir { get { return (BindingSource)DataSource; } }
            private DataRowView PogledTrenutneVrstice { get { return (DataRowView)VezniVir.Current; } }
            
            public BindingSource VezniVirGrida() { return VezniVir; }
            /// <summary>
            /// Returns null when the BindingSource has no current item, as with an empty list.
            /// Otherwise the current item must be a DataRowView, which holds when the BindingSource
            /// wraps a DataTable or DataView, and its underlying DataRow is returned.
            /// </summary>
            public DataRow TrenutnaVrstica()
            { if (VezniVir.Current == null) return null; else return PogledTrenutneVrstice.Row; }

            /// <summary>
            /// Counts rows in the Selected state, so this is true only when exactly one whole row
            /// is selected. Cells picked on their own do not mark their row as selected.
            /// </summary>
            public bool ImaEnoIzbrano()
            { return (Rows.GetRowCount(DataGridViewElementStates.Selected) == 1); }

            /// <summary>
            /// Adds the columns in display order, each headed by its own property name. UserId is
            /// read-only and Notify is a check box.
            /// </summary>
            public void NastaviStilUsers()
            {
                DodajTxtStolpecRO("UserId");
                DodajBoolStolpec("Notify");
                DodajTxtStolpec("EMail");
                DodajTxtStolpec("Name");
                DodajTxtStolpec("Surname");
                DodajTxtStolpec("Company");
                DodajTxtStolpec("NameAscii");
                DodajTxtStolpec("SurnameAscii");
                DodajTxtStolpec("CompanyAscii");
                DodajTxtStolpec("Notes");
            }

            /// <summary>
            /// Each Dodaj method appends to Columns, so the order of calls sets the column order.
            /// CistiStolpce removes all columns before a rebuild.
            /// </summary>
            public void DodajTxtStolpecRO(string mapping)
            { Columns.Add(NovTxtStolpecRO(mapping, mapping)); }
            public void DodajTxtStolpec(string mapping)
            { Columns.Add(NovTxtStolpec(mapping, mapping)); }
            public void CistiStolpce()
            { Columns.Clear(); }
            public void DodajTxtStolpecC(string mapping, string header)
            { Columns.Add(NovTxtStolpecC(mapping, header)); }
            public void DodajTxtStolpecROC(string mapping, string header)
            { Columns.Add(NovTxtStolpecROC(mapping, header)); }
            public void DodajBoolStolpec(string mapping)
            { Columns.Add(NovBoolStolpec(mapping, mapping)); }
            public void DodajBoolStolpec(string mapping, string header)
            { Columns.Add(NovBoolStolpec(mapping, header)); }
            public void DodajBoolStolpecRO(string mapping, string header)
            { Columns.Add(NovBoolStolpecRO(mapping, header)); }
            /// <summary>
            /// The items array becomes the combo list. A bound cell value that is not among the
            /// items makes the grid raise its DataError event.
            /// </summary>
            public void DodajComboStolpec(string mapping, string header, string[] items)
            { Columns.Add(NovComboStolpec(mapping, header, items)); }

            /// <summary>
            /// Text columns get a 60-pixel minimum width. The C variants also centre cell text, and
            /// the RO variants mark the column read-only.
            /// </summary>
            private DataGridViewTextBoxColumn NovTxtStolpec(string mapping, string header)
            {
                DataGridViewTextBoxColumn novStolpec = new DataGridViewTextBoxColumn();
                novStolpec.DataPropertyName = mapping;
                novStolpec.HeaderText = header;
                novStolpec.MinimumWidth = 60;
                return novStolpec;
            }
            private DataGridViewTextBoxColumn NovTxtStolpecC(string mapping, string header)
            {
                DataGridViewTextBoxColumn novStolpec = new DataGridViewTextBoxColumn();
                novStolpec.DataPropertyName = mapping;
                novStolpec.HeaderText = header;
                novStolpec.MinimumWidth = 60;
                novStolpec.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                return novStolpec;
            }
            private DataGridViewTextBoxColumn NovTxtStolpecRO(string mapping, string header)
            {
                DataGridViewTextBoxColumn novStolpec = new DataGridViewTextBoxColumn();
                novStolpec.DataPropertyName = mapping;
                novStolpec.HeaderText = header;
                novStolpec.MinimumWidth = 60;
                novStolpec.ReadOnly = true;
                return novStolpec;
            }
            private DataGridViewTextBoxColumn NovTxtStolpecROC(string mapping, string header)
            {
                DataGridViewTextBoxColumn novStolpec = new DataGridViewTextBoxColumn();
                novStolpec.DataPropertyName = mapping;
                novStolpec.HeaderText = header;
                novStolpec.MinimumWidth = 60;
                novStolpec.ReadOnly = true;
                novStolpec.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                return novStolpec;
            }
            /// <summary>
            /// Check box columns use a 40-pixel minimum width, and combo columns use 50.
            /// </summary>
            private DataGridViewCheckBoxColumn NovBoolStolpec(string mapping, string header)
            {
                DataGridViewCheckBoxColumn novStolpec = new DataGridViewCheckBoxColumn();
                novStolpec.DataPropertyName = mapping;
                novStolpec.HeaderText = header;
                novStolpec.MinimumWidth = 40;
                return novStolpec;
            }
            private DataGridViewCheckBoxColumn NovBoolStolpecRO(string mapping, string header)
            {
                DataGridViewCheckBoxColumn novStolpec = new DataGridViewCheckBoxColumn();
                novStolpec.DataPropertyName = mapping;
                novStolpec.HeaderText = header;
                novStolpec.MinimumWidth = 40;
                novStolpec.ReadOnly = true;
                return novStolpec;
            }
            private DataGridViewComboBoxColumn NovComboStolpec(string mapping, string header, string[] items)
            {
                DataGridViewComboBoxColumn novStolpec = new DataGridViewComboBoxColumn();
                novStolpec.DataSource = items;
                novStolpec.DataPropertyName = mapping;
                novStolpec.HeaderText = header;
                novStolpec.MinimumWidth = 50;
                return novStolpec;
            }
        }
    }
