namespace TorsaNor.Tools.ZenroNia
{
    /// <summary>
    /// CmdGridDgv that can detach its data source for a while (as 004's SimpleDataGridView does).
    /// </summary>
    public class DataGridViewEng : CmdGridDgv
    {
        /// <summary>
        /// Set by the designers; the grid itself does not read it.
        /// </summary>
        public bool IsInEditMode { get; set; }

        /// <summary>
        /// Setting suspend to true detaches the data source, so the grid shows and redraws no rows
        /// and raises no selection events; false reattaches the BindingSource made by Nastavi, so
        /// position and filter are kept.
        /// </summary>
        public void SuspendirajDataSource(bool suspend)
        {
            if (suspend)
            {
                BeginQuietMode();
                this.DataSource = null;
            }
            else
            {
                this.DataSource = binding;
                EndQuietMode();
            }
        }
    }
}
