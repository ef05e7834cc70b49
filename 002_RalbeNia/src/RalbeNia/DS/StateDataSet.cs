/*
 * Holds the manager's state as a DataSet with two typed tables, Licenses and Active, created and
 * registered in the constructor. Each table overrides GetRowType and NewRowFromBuilder so that the
 * rows it creates are its own row class, which the typed helpers then cast to. Licenses keeps six
 * string columns filled through write-only row setters. Active keeps an integer token id plus
 * three strings, added in one call.
 */
using System;
using System.Data;

namespace RalbeNia.DS
{
    /// <summary>
    /// Typed dataset of the manager: licence records of the licence file (Licenses) and the active
    /// tokens reported by the licence service (Active, "id;application;computer;info").
    /// </summary>
    public class StateDataSet : DataSet
    {
        public LicensesDataTable Licenses { get; private set; }
        public ActiveDataTable Active { get; private set; }

        public StateDataSet()
        {
            DataSetName = "StateDataSet";
            Licenses = new LicensesDataTable();
            Active = new ActiveDataTable();
            Tables.Add(Licenses);
            Tables.Add(Active);
        }

        public class LicensesDataTable : DataTable
        {
            public LicensesDataTable() : base("Licenses")
            {
                foreach (string name in new[] { "Application", "Sharing", "Package", "Type", "Expires", "Tokens" })
                    Columns.Add(name, typeof(string));
            }

            public LicensesRow NewLicensesRow() { return (LicensesRow)NewRow(); }
            public void AddLicensesRow(LicensesRow row) { Rows.Add(row); }

            /// <summary>
            /// Together with NewRowFromBuilder this makes NewRow build a LicensesRow; the cast in
            /// NewLicensesRow relies on both overrides.
            /// </summary>
            protected override Type GetRowType() { return typeof(LicensesRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LicensesRow(builder); }
        }

        public class LicensesRow : DataRow
        {
            internal LicensesRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Setters only: each writes by column name, so every property name here must match a
            /// column added in the LicensesDataTable constructor.
            /// </summary>
            public string Application { set { this["Application"] = value; } }
            public string Sharing { set { this["Sharing"] = value; } }
            public string Package { set { this["Package"] = value; } }
            public string Type { set { this["Type"] = value; } }
            public string Expires { set { this["Expires"] = value; } }
            public string Tokens { set { this["Tokens"] = value; } }
        }

        public class ActiveDataTable : DataTable
        {
            public ActiveDataTable() : base("Active")
            {
                Columns.Add("TokenId", typeof(int));
                Columns.Add("Application", typeof(string));
                Columns.Add("Computer", typeof(string));
                Columns.Add("Info", typeof(string));
            }

            public ActiveRow AddActiveRow(int TokenId, string Application, string Computer, string Info)
            {
                ActiveRow row = (ActiveRow)NewRow();
                // ItemArray assigns by position, so the values must follow the column order
                // TokenId, Application, Computer, Info; e.g. a call with 7 first puts 7 in
                // TokenId.
                row.ItemArray = new object[] { TokenId, Application, Computer, Info };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType() { return typeof(ActiveRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ActiveRow(builder); }
        }

        public class ActiveRow : DataRow
        {
            internal ActiveRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Unboxes the stored value as int; the column is typed int, and AddActiveRow fills it
            /// from its int parameter.
            /// </summary>
            public int TokenId { get { return (int)this["TokenId"]; } }
        }
    }
}
