/*
 * Grid control that replaces the values in a column named "Status" with one of four icons while
 * cells are formatted. The icons are loaded from project resources into fields once per instance.
 * OnCellFormatting maps null or DBNull to the null icon and integer Logger message types to the
 * info, warning or error icon, then passes formatting on to the base grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorsaNor.Sys;

namespace TorsaNor.Uti
{
    /// <summary>
    /// DataGridView for logging statuses:
    /// - Built for logging large volume real-time statuses.
    /// - The "Status" column shows an icon for each status value
    ///   (none, info, warning, error).
    /// </summary>
    public class DataGridViewLogger : DataGridView
    {
        /// <summary>
        /// Compared exactly against the column Name, so only a column with this name gets icons.
        /// </summary>
        private const string StatusColumnName = "Status";

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the grid release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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

        /// <summary>
        /// Specifies the Status icons to be shown.
        /// </summary>
        private Image statusImageNull = Properties.Resources.StatusLogNull;
        private Image statusImageInfo = Properties.Resources.StatusLogInfo;
        private Image statusImageWarning = Properties.Resources.StatusLogWarning;
        private Image statusImageError = Properties.Resources.StatusLogError;

        public DataGridViewLogger()
        {
            InitializeComponent();
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (this.Columns[e.ColumnIndex].Name == DataGridViewLogger.StatusColumnName)
            {
                // Empty cells are caught here because Convert.ToInt32 would throw on DBNull.
                if (e.Value == DBNull.Value || e.Value == null)
                {
                    e.Value = this.statusImageNull;
                }
                else
                {
                    // Information and Note share the info icon; any other number matches no case
                    // and keeps its original value.
                    switch (Convert.ToInt32(e.Value))
                    {
                        case (int)Logger.MessageTypes.Information:
                        case (int)Logger.MessageTypes.Note:
                            e.Value = this.statusImageInfo;
                            break;
                        case (int)Logger.MessageTypes.Warning:
                            e.Value = this.statusImageWarning;
                            break;
                        case (int)Logger.MessageTypes.Error:
                            e.Value = this.statusImageError;
                            break;
                    }
                }
            }

            // Runs after the replacement, so the base handler and CellFormatting subscribers see
            // the image.
            base.OnCellFormatting(e);
        }

        /// <summary>
        /// Uses the same null and DBNull check as the formatter, but returns 0 instead of an icon.
        /// </summary>
        private Int32 ToInt(object val)
        {
            if (val == null || val == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(val);
        }
    }
}
