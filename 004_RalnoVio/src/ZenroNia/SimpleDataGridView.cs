/*
 * Extends DataGridView into a grid bound to a DataTable through a private BindingSource, with
 * columns added explicitly by the Dodaj* methods instead of being generated. ZacetneNastavitve
 * must run first: it styles the grid, creates the binding source and makes it the DataSource, and
 * most other members reach the data through that binding source. Row helpers add or read rows via
 * BindingSource.AddNew and Current, FilterByColumn sets a LIKE filter on it, and
 * SuspendirajDataSource detaches and reattaches it. Pending edits are committed to the table when
 * the mouse leaves the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace RalnoVio.ZenroNia
{
	public class SimpleDataGridView : DataGridView
	{
		BindingSource binding;
		private IContainer components;

		public SimpleDataGridView()
		{
			InitializeComponent();
			// Without this the grid would add a column for every table column on binding; only
			// columns created by the Dodaj* methods are shown.
			AutoGenerateColumns = false;
		}

		public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
		{
		}

		public void ZacetneNastavitve(DataTable table, bool allowDelete)
		{
			DefaultCellStyle.WrapMode = DataGridViewTriState.False;
			AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = allowDelete;
			AllowUserToResizeRows = false;
			BorderStyle = BorderStyle.None;
			GridColor = Color.FromArgb(200, 220, 230);
			BackgroundColor = SystemColors.ControlLightLight;
			DefaultCellStyle.ForeColor = Color.Black;
			DefaultCellStyle.BackColor = Color.White;
			DefaultCellStyle.SelectionForeColor = Color.Black;
			DefaultCellStyle.SelectionBackColor = Color.LightSteelBlue;
			DefaultCellStyle.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 238);
			AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(240, 245, 255);
			// Each call replaces any earlier binding source; the field keeps it so
			// SuspendirajDataSource and FilterByColumn work on the same instance the grid shows.
			binding = new BindingSource();
			binding.DataSource = table;
			DataSource = binding;
			MouseLeave += GridViewSimple_MouseLeave;
		}

		/// <summary>
		/// Setting suspend to true disables refreshing of the data source in the control
		/// This could be useful when there are many cells with buttons and the selected
		/// element (row/column) is redrawn.
		/// </summary>
		/// <param name="suspend"></param>
		public void SuspendirajDataSource(bool suspend)
		{
			// The binding field is left untouched while detached, so passing false reattaches the
			// same source together with its filter.
			if (suspend)
				DataSource = null;
			else
				DataSource = binding;
		}

		private void GridViewSimple_MouseLeave(object sender, EventArgs e)
		{
			// The cell being edited is committed into its row first, then binding.EndEdit commits
			// the pending row edit to the DataTable; the cell commit must come first so the row
			// edit includes the last typed value.
			EndEdit();
			binding.EndEdit();
		}

		// BindingSource in specializirani pogledi do njega
		// ---------------------------------------------------------------------
		private BindingSource VezniVir { get => (BindingSource)DataSource; }
		/// <summary>
		/// Assumes the current item is a DataRowView, which holds while the source wraps a
		/// DataTable; VezniVir is null while the data source is suspended, so these accessors and
		/// the row helpers then throw.
		/// </summary>
		private DataRowView PogledTrenutneVrstice { get => (DataRowView)VezniVir.Current; }

		public BindingSource VezniVirGrida()
		{
			return VezniVir;
		}

		public DataRow TrenutnaVrstica()
		{
			// Current is null when the view has no rows, for example an empty or fully filtered
			// table, so callers get null instead of an exception.
			if (VezniVir.Current == null)
				return null;
			return PogledTrenutneVrstice.Row;
		}

		public void DodajVrstico()
		{
			BindingSource viGrida = VezniVir;
			viGrida.AddNew();
			viGrida.EndEdit();
		}

		public DataRow NovaVrstica()
		{
			BindingSource viGrida = VezniVir;
			// Count before adding is the index the new row should take: with 3 rows poz is 3, and
			// AddNew makes position 3 current.
			int poz = viGrida.Count;
			try
			{
				viGrida.AddNew();
				viGrida.EndEdit();
				return PogledTrenutneVrstice.Row;
			}
			catch
			{
				// If AddNew or EndEdit throws after the row was added, it is still current at poz
				// and is removed so no half-made row stays; a failure before it became current
				// leaves the list alone.
				if (viGrida.Position == poz)
					viGrida.RemoveAt(poz);
				return null;
			}
		}

		public bool ImaEnoIzbrano()
		{
			// Counts only whole selected rows; individually selected cells do not count.
			return (Rows.GetRowCount(DataGridViewElementStates.Selected) == 1);
		}

		public void SetNoCurrent()
		{
			VezniVir.Position = -1;
		}

		// Column header methods
		public void MakeColumnReadOnly(int columnInx, bool ronly)
		{
			if (ronly)
			{
				Columns[columnInx].ReadOnly = true;
				// SteelBlue text matches the read-only column factories, so read-only columns look
				// alike however they were made.
				Columns[columnInx].DefaultCellStyle.ForeColor = Color.SteelBlue;
			}
			else
			{
				Columns[columnInx].ReadOnly = false;
				Columns[columnInx].DefaultCellStyle.ForeColor = Color.Black;
			}
		}

		public void MakeColumnVisible(int columnInx, bool visible)
		{
			Columns[columnInx].Visible = visible;
		}

		public void FilterByColumn(int columnInx, string filterTxt)
		{
			string fieldName = Columns[columnInx].Name;
			// The column Name equals the mapping given to Dodaj*, so it names the DataTable
			// column; the pattern is wrapped in * to match the text anywhere, e.g. column Ime with
			// O'Neil gives Ime LIKE '*O''Neil*'.
			binding.Filter = fieldName + " LIKE '*" + EscapeLikeValue(filterTxt) + "*'";
		}

		private static string EscapeLikeValue(string value)
		{
			// Null or empty input gives an empty pattern part.
			if (string.IsNullOrEmpty(value))
				return string.Empty;
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				switch (c)
				{
					// A doubled quote keeps an apostrophe inside the quoted literal instead of
					// ending it.
					case '\'':
						sb.Append("''");
						break;
					case '*':
					case '%':
					case '[':
					case ']':
						// Brackets make a wildcard or bracket a literal character, e.g. 50%
						// becomes 50[%].
						sb.Append('[').Append(c).Append(']');
						break;
					default:
						sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}

		public void CistiStolpce()
		{
			Columns.Clear();
		}

		public void DodajTxtStolpec(string mapping, string header)
		{
			Columns.Add(NovTxtStolpec(mapping, header));
		}

		public void DodajTxtStolpecC(string mapping, string header)
		{
			Columns.Add(NovTxtStolpecC(mapping, header));
		}

		public void DodajTxtStolpecRO(string mapping, string header)
		{
			Columns.Add(NovTxtStolpecRO(mapping, header));
		}

		public void DodajTxtStolpecROC(string mapping, string header)
		{
			Columns.Add(NovTxtStolpecROC(mapping, header));
		}

		public void DodajBoolStolpec(string mapping, string header)
		{
			Columns.Add(NovBoolStolpec(mapping, header));
		}

		public void DodajBoolStolpecRO(string mapping, string header)
		{
			Columns.Add(NovBoolStolpecRO(mapping, header));
		}

		public void DodajComboStolpec(string mapping, string header, string[] items)
		{
			Columns.Add(NovComboStolpec(mapping, header, items));
		}

		private DataGridViewTextBoxColumn NovTxtStolpec(string mapping, string header)
		{
			// Name and DataPropertyName both take the mapping, which FilterByColumn relies on; the
			// C variants centre the text and the RO variants are read-only with SteelBlue text.
			DataGridViewTextBoxColumn nov = new DataGridViewTextBoxColumn { Name = mapping, DataPropertyName = mapping, HeaderText = header, MinimumWidth = 50 };
			return nov;
		}

		private DataGridViewTextBoxColumn NovTxtStolpecC(string mapping, string header)
		{
			DataGridViewTextBoxColumn nov = new DataGridViewTextBoxColumn { Name = mapping, DataPropertyName = mapping, HeaderText = header, MinimumWidth = 50 };
			nov.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			return nov;
		}

		private DataGridViewTextBoxColumn NovTxtStolpecRO(string mapping, string header)
		{
			DataGridViewTextBoxColumn nov = new DataGridViewTextBoxColumn { Name = mapping, DataPropertyName = mapping, HeaderText = header, MinimumWidth = 50, ReadOnly = true };
			nov.DefaultCellStyle.ForeColor = Color.SteelBlue;
			return nov;
		}

		private DataGridViewTextBoxColumn NovTxtStolpecROC(string mapping, string header)
		{
			DataGridViewTextBoxColumn nov = new DataGridViewTextBoxColumn { Name = mapping, DataPropertyName = mapping, HeaderText = header, MinimumWidth = 50, ReadOnly = true };
			nov.DefaultCellStyle.ForeColor = Color.SteelBlue;
			nov.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			return nov;
		}

		private DataGridViewCheckBoxColumn NovBoolStolpec(string mapping, string header)
		{
			// Check box columns get a smaller minimum width of 40.
			DataGridViewCheckBoxColumn nov = new DataGridViewCheckBoxColumn { Name = mapping, DataPropertyName = mapping, HeaderText = header, MinimumWidth = 40 };
			return nov;
		}

		private DataGridViewCheckBoxColumn NovBoolStolpecRO(string mapping, string header)
		{
			DataGridViewCheckBoxColumn nov = new DataGridViewCheckBoxColumn { Name = mapping, DataPropertyName = mapping, HeaderText = header, MinimumWidth = 40, ReadOnly = true };
			nov.DefaultCellStyle.ForeColor = Color.SteelBlue;
			return nov;
		}

		private DataGridViewComboBoxColumn NovComboStolpec(string mapping, string header, string[] items)
		{
			DataGridViewComboBoxColumn nov = new DataGridViewComboBoxColumn
			{
				DataSource = items,
				Name = mapping,
				DataPropertyName = mapping,
				HeaderText = header,
				MinimumWidth = 50
			};
			return nov;
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the container made in InitializeComponent before the base control is
			// disposed.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
