namespace TorsaNor.Tools.ZenroNia
{
    using System.Windows.Forms;

    /// <summary>
    /// CmdGridDgv that can detach its data source for a while (as 004's SimpleDataGridView does).
    /// </summary>
    public class DataGridViewEng : CmdGridDgv
    {
        // The BindingSource kept while the data source is suspended.
        private BindingSource suspendedSource;

        /// <summary>
        /// Set by the designers; the grid itself does not read it.
        /// </summary>
        public bool IsInEditMode { get; set; }

        /// <summary>
        /// Setting suspend to true detaches the data source, so the grid shows and redraws no rows
        /// and raises no selection events; false reattaches the same BindingSource, so position
        /// and filter are kept.
        /// </summary>
        public void SuspendirajDataSource(bool suspend)
        {
            if (suspend)
            {
                if (this.DataSource == null) return;
                this.suspendedSource = VezniVirGrida();
                BeginQuietMode();
                this.DataSource = null;
            }
            else if (this.suspendedSource != null)
            {
                this.DataSource = this.suspendedSource;
                this.suspendedSource = null;
                EndQuietMode();
            }
        }
    }
}
